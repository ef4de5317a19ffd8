-- SaladDB: the Salad restaurant (StateSelected 11, scene 12), read by DBSalad, Kitchen_Upgrade, GameOverUpdate,
-- Game_Complition, DatabaseUI and MainGameController. IDs are TEXT, numbers INTEGER; no NULL in a read column.
-- Levels 1-3 are playable: 1 mango, strawberry and juice (DBSalad always shows the mango and strawberry trays and
-- the juice machine), 2 adds kiwi, 3 adds tomato and cucumber (the tomato demo runs at level 3,
-- CustomerController.cs:444-450). Cheese 4, cucumber 3, leaf 6, capsicum 7 are guesses.
-- Levels 4-40: one more customer every third level, the target 5 coins and the time 5 s more a level; each level's
-- orders come from the dishes unlocked by then, each dish first at or soon after its last item's level (the cheese
-- plates 4-5, TU 3, TL, UL, TUL 6, the capsicum plates 7-8), then in turn; every other customer also asks for juice.
-- A plate of one fruit or one vegetable alone is never ordered: MovementSalad.OrdersChecking delivers only plates of
-- two or more items (and juice).
CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order (DBSalad.setItemsFromDatabase, DBSalad.cs:99-104): the Kitchen order, then Level.
CREATE TABLE Current_Items_Table (JuiceMachine TEXT NOT NULL, Mango TEXT NOT NULL, Strawberry TEXT NOT NULL, TableTop TEXT NOT NULL,
	Tomato TEXT NOT NULL, Leaf TEXT NOT NULL, Cheese TEXT NOT NULL, Capsicum TEXT NOT NULL, Kiwi TEXT NOT NULL, Cucumber TEXT NOT NULL,
	Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('J0','M0','S0','TT0','T0','L0','C0','A0','K0','U0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,4,40,120),(2,5,60,130),(3,5,70,150),
  (4,5,75,155),(5,5,80,160),(6,5,85,165),(7,6,90,170),(8,6,95,175),(9,6,100,180),
  (10,7,105,185),(11,7,110,190),(12,7,115,195),(13,8,120,200),(14,8,125,205),(15,8,130,210),
  (16,9,135,215),(17,9,140,220),(18,9,145,225),(19,10,150,230),(20,10,155,235),(21,10,160,240),
  (22,11,165,245),(23,11,170,250),(24,11,175,255),(25,12,180,260),(26,12,185,265),(27,12,190,270),
  (28,13,195,275),(29,13,200,280),(30,13,205,285),(31,14,210,290),(32,14,215,295),(33,14,220,300),
  (34,15,225,305),(35,15,230,310),(36,15,235,315),(37,16,240,320),(38,16,245,325),(39,16,250,330),
  (40,17,255,335);

-- Tags (MovementSalad.Itemsmatching): fruit bowls M mango, S strawberry, K kiwi with C cheese; vegetable bowls T tomato,
-- U cucumber, L leaf, A capsicum; J juice. The first customer of level 3 orders tomato and cucumber (the tomato demo).
CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
-- One row per customer, Level1..Level40 in order, ten a line.
INSERT INTO Order_Management VALUES
  ('MS','MK','TU','SK','MKC','TL','TA','TULA','MKC','TUL',
    'TULA','KC','UL','TULA','MSC','TA','SK','TU','TLA','MKC',
    'TUA','KC','LA','KC','LA','MSC','ULA','SKC','MS','UL',
    'MC','TUA','MSKC','SK','LA','MSKC','MSK','ULA','UL','MSC'),
  ('J','MK','MS,J','MC,J','SKC,J','UL,J','UA,J','MSK,J','SKC,J','TA,J',
    'MS,J','MSC,J','TUL,J','MS,J','MKC,J','UA,J','MSK,J','TL,J','TULA,J','SKC,J',
    'ULA,J','MSC,J','TUA,J','MSC,J','TUA,J','MKC,J','TLA,J','MSKC,J','MK,J','TUL,J',
    'SC,J','ULA,J','TU,J','MSK,J','TUA,J','TU,J','MC,J','TLA,J','TUL,J','MKC,J'),
  ('MS','SK,J','TU,J','SC','MSKC','TUL','LA','MC','MSKC','UA',
    'MK','MKC','TA','MK','SKC','LA','MC','UL','MS','MSKC',
    'TLA','MKC','ULA','MKC','ULA','SKC','TULA','TU','SK','TA',
    'KC','TLA','TL','MC','ULA','TL','SC','TULA','TA','SKC'),
  ('MS,J','MS','MK','KC,J','TU,J','MK,J','TUA,J','SC,J','TU,J','LA,J',
    'SK,J','SKC,J','UA,J','SK,J','MSKC,J','TUA,J','SC,J','TUL,J','MK,J','TU,J',
    'TULA,J','SKC,J','TLA,J','SKC,J','TLA,J','MSKC,J','MS,J','TL,J','MSK,J','UA,J',
    'MSC,J','TULA,J','UL,J','SC,J','TLA,J','UL,J','KC,J','MS,J','UA,J','MSKC,J'),
  (NULL,'MSK','TU','MSC','MS','SK','ULA','KC','TL','TUA',
    'MSK','MSKC','LA','MSK','TU','ULA','KC','TA','SK','TL',
    'MS','MSKC','TULA','MSKC','TULA','TU','MK','UL','MC','LA',
    'MKC','MS','TUL','KC','TULA','TUL','MSC','MK','LA','TU'),
  (NULL,NULL,NULL,NULL,NULL,NULL,'TLA,J','MSC,J','UL,J','ULA,J',
    'MC,J','TU,J','TUA,J','MC,J','TL,J','TLA,J','MSC,J','UA,J','MSK,J','UL,J',
    'MK,J','TU,J','MS,J','TU,J','MS,J','TL,J','SK,J','TUL,J','SC,J','TUA,J',
    'SKC,J','MK,J','TA,J','MSC,J','MS,J','TA,J','MKC,J','SK,J','TUA,J','TL,J'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'TLA',
    'SC','TL','ULA','SC','UL','TULA','MKC','LA','MC','TUL',
    'SK','TL','MK','TL','MK','UL','MSK','TA','KC','ULA',
    'MSKC','SK','UA','MKC','MK','UA','SKC','MSK','ULA','UL'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,'TLA,J','KC,J','TUL,J','MS,J','SKC,J','TUA,J','SC,J','TA,J',
    'MSK,J','UL,J','SK,J','UL,J','SK,J','TUL,J','MC,J','UA,J','MSC,J','TLA,J',
    'TU,J','MSK,J','LA,J','SKC,J','SK,J','LA,J','MSKC,J','MC,J','TLA,J','TUL,J'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,'MK','MSKC','ULA','KC','UA',
    'MC','TUL','MSK','TUL','MSK','TA','SC','LA','MKC','TULA',
    'TL','MC','TUA','MSKC','MSK','TUA','TU','SC','TULA','TA'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'MSC,J','LA,J',
    'SC,J','TA,J','MC,J','TA,J','MC,J','UA,J','KC,J','TUA,J','SKC,J','MS,J',
    'UL,J','SC,J','ULA,J','TU,J','MC,J','ULA,J','TL,J','KC,J','MS,J','UA,J'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,'UA','SC','UA','SC','LA','MSC','ULA','MSKC','MK',
    'TUL','KC','TLA','TL','SC','TLA','UL','MSC','MK','LA'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,'KC,J','TUA,J','MKC,J','TLA,J','TU,J','SK,J',
    'TA,J','MSC,J','TULA,J','UL,J','KC,J','TULA,J','TUL,J','MKC,J','SK,J','TUA,J'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,'TULA','TL','MSK',
    'UA','MKC','MS','TUL','MSC','MS','TA','SKC','MSK','ULA'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    'LA,J','SKC,J','MK,J','TA,J','MKC,J','MK,J','UA,J','MSKC,J','MC,J','TLA,J'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,'UA','SKC','SK','LA','TU','SC','TULA'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,'TUA,J','TL,J','KC,J','MS,J'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'MK');

-- Item_Id = product tag; Item1..Item4 = the current item ids in tag-letter order (their concatenation is the bubble
-- sprite, as DBSalad's getXImage() build it). J is the juice machine's id: its upgrade replaces J0 by J1.. here too.
CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
	Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES
	('J','J0','','',''),
	('M','M0','','',''),
	('S','S0','','',''),
	('K','K0','','',''),
	('C','C0','','',''),
	('MC','M0','C0','',''),
	('SC','S0','C0','',''),
	('KC','K0','C0','',''),
	('MS','M0','S0','',''),
	('MK','M0','K0','',''),
	('SK','S0','K0','',''),
	('MSC','M0','S0','C0',''),
	('MKC','M0','K0','C0',''),
	('SKC','S0','K0','C0',''),
	('MSK','M0','S0','K0',''),
	('MSKC','M0','S0','K0','C0'),
	('T','T0','','',''),
	('U','U0','','',''),
	('L','L0','','',''),
	('A','A0','','',''),
	('TU','T0','U0','',''),
	('TL','T0','L0','',''),
	('TA','T0','A0','',''),
	('UL','U0','L0','',''),
	('UA','U0','A0','',''),
	('LA','L0','A0','',''),
	('TUL','T0','U0','L0',''),
	('TUA','T0','U0','A0',''),
	('ULA','U0','L0','A0',''),
	('TLA','T0','L0','A0',''),
	('TULA','T0','U0','L0','A0');

-- Every id that DBSalad, Kitchen_Upgrade and GameOverUpdate read, X0..X3. The juice machine J0..J3: Preparation_Time (s)
-- and Portion_At_Once (glasses, <= 3: MainGameController.cs:768-783); the juice's price is on J0glass..J3glass
-- (DBSalad.cs:115). Table top: Portion_At_Once plates (<= 4, ItemPlacingSalad.cs:34-57). Ingredients: Price.
CREATE TABLE Items_Table (Ingredient_Id TEXT NOT NULL, Price INTEGER NOT NULL DEFAULT 0, Preparation_Time INTEGER NOT NULL DEFAULT 0,
	Portion_At_Once INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1,
	Coins_For_Upgrade INTEGER NOT NULL DEFAULT 0, Diamonds_For_Upgrade INTEGER NOT NULL DEFAULT 0,
	Image_Name TEXT NOT NULL DEFAULT '');
INSERT INTO Items_Table VALUES
	('J0',0,6,1,1,200,0,'J0'),
	('J1',0,5,2,1,500,2,'J1'),
	('J2',0,4,3,1,1000,5,'J2'),
	('J3',0,3,3,1,0,0,'J3'),
	('J0glass',10,0,0,1,0,0,'J0glass'),
	('J1glass',12,0,0,1,0,0,'J1glass'),
	('J2glass',14,0,0,1,0,0,'J2glass'),
	('J3glass',16,0,0,1,0,0,'J3glass'),
	('M0',8,0,0,1,200,0,'M0'),
	('M1',10,0,0,1,500,2,'M1'),
	('M2',12,0,0,1,1000,5,'M2'),
	('M3',14,0,0,1,0,0,'M3'),
	('S0',8,0,0,1,200,0,'S0'),
	('S1',10,0,0,1,500,2,'S1'),
	('S2',12,0,0,1,1000,5,'S2'),
	('S3',14,0,0,1,0,0,'S3'),
	('TT0',0,0,2,1,200,0,'TT0'),
	('TT1',0,0,3,1,500,2,'TT1'),
	('TT2',0,0,4,1,1000,5,'TT2'),
	('TT3',0,0,4,1,0,0,'TT3'),
	('T0',10,0,0,3,200,0,'T0'),
	('T1',12,0,0,3,500,2,'T1'),
	('T2',14,0,0,3,1000,5,'T2'),
	('T3',16,0,0,3,0,0,'T3'),
	('L0',4,0,0,6,200,0,'L0'),
	('L1',5,0,0,6,500,2,'L1'),
	('L2',6,0,0,6,1000,5,'L2'),
	('L3',7,0,0,6,0,0,'L3'),
	('C0',4,0,0,4,200,0,'C0'),
	('C1',5,0,0,4,500,2,'C1'),
	('C2',6,0,0,4,1000,5,'C2'),
	('C3',7,0,0,4,0,0,'C3'),
	('A0',6,0,0,7,200,0,'A0'),
	('A1',8,0,0,7,500,2,'A1'),
	('A2',10,0,0,7,1000,5,'A2'),
	('A3',12,0,0,7,0,0,'A3'),
	('K0',10,0,0,2,200,0,'K0'),
	('K1',12,0,0,2,500,2,'K1'),
	('K2',14,0,0,2,1000,5,'K2'),
	('K3',16,0,0,2,0,0,'K3'),
	('U0',8,0,0,3,200,0,'U0'),
	('U1',10,0,0,3,500,2,'U1'),
	('U2',12,0,0,3,1000,5,'U2'),
	('U3',14,0,0,3,0,0,'U3');

-- The Kitchen list (Kitchen_Upgrade.cs:990-1038): Number = row position = childNum, Item = the Current_Items_Table
-- column, FullName as the purchase code compares it. Item is NOCASE because DBSalad.cs:155 asks for 'juiceMachine'.
CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
	Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
	(0,'JuiceMachine','Juice Machine','J0',0,1),
	(1,'Mango','Mango','M0',0,1),
	(2,'Strawberry','Strawberry','S0',0,1),
	(3,'TableTop','Table Top','TT0',0,1),
	(4,'Tomato','Tomato','T0',0,3),
	(5,'Leaf','Leaf','L0',0,6),
	(6,'Cheese','Cheese','C0',0,4),
	(7,'Capsicum','Capsicum','A0',0,7),
	(8,'Kiwi','Kiwi','K0',0,2),
	(9,'Cucumber','Cucumber','U0',0,3);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

-- The achievements panel reads ids '1'..'10' (New_Achievement_Script.cs:53-59); Item_Name is a served tag.
CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
	Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
	Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
	('1','M',0,'10','0','50','Serve 10 Mango Salads','10 Mango Salads served'),
	('2','J',0,'10','0','50','Serve 10 Juices','10 Juices served'),
	('3','MS',0,'15','0','75','Serve 15 Mango and Strawberry Salads','15 Mango and Strawberry Salads served'),
	('4','MSK',0,'15','0','75','Serve 15 Mango, Strawberry and Kiwi Salads','15 Mango, Strawberry and Kiwi Salads served'),
	('5','T',0,'20','0','100','Serve 20 Tomato Salads','20 Tomato Salads served'),
	('6','MSC',0,'20','0','100','Serve 20 Mango and Strawberry Salads with Cheese','20 Mango and Strawberry Salads with Cheese served'),
	('7','TU',0,'20','0','100','Serve 20 Tomato and Cucumber Salads','20 Tomato and Cucumber Salads served'),
	('8','TUL',0,'25','0','125','Serve 25 Tomato, Cucumber and Leaf Salads','25 Tomato, Cucumber and Leaf Salads served'),
	('9','MSKC',0,'25','0','125','Serve 25 Fruit Salads with Cheese','25 Fruit Salads with Cheese served'),
	('10','TULA',0,'30','0','150','Serve 30 Vegetable Salads','30 Vegetable Salads served');
