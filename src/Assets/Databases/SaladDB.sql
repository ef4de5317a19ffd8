-- SaladDB: the Salad restaurant (StateSelected 11, scene 12), read by DBSalad, Kitchen_Upgrade, GameOverUpdate,
-- Game_Complition, DatabaseUI and MainGameController. IDs are TEXT, numbers INTEGER; no NULL in a read column.
-- Levels 1-3 are playable: 1 mango, strawberry and juice (DBSalad always shows the mango and strawberry trays and
-- the juice machine), 2 adds kiwi, 3 adds tomato (the tomato demo runs at level 3, CustomerController.cs:444-450).
-- Cheese 4, cucumber 5, leaf 6, capsicum 7 are guesses.
CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order (DBSalad.setItemsFromDatabase, DBSalad.cs:99-104): the Kitchen order, then Level.
CREATE TABLE Current_Items_Table (JuiceMachine TEXT NOT NULL, Mango TEXT NOT NULL, Strawberry TEXT NOT NULL, TableTop TEXT NOT NULL,
	Tomato TEXT NOT NULL, Leaf TEXT NOT NULL, Cheese TEXT NOT NULL, Capsicum TEXT NOT NULL, Kiwi TEXT NOT NULL, Cucumber TEXT NOT NULL,
	Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('J0','M0','S0','TT0','T0','L0','C0','A0','K0','U0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,4,40,120),(2,5,60,130),(3,5,70,150);

-- Tags (MovementSalad.Itemsmatching): fruit bowls M mango, S strawberry, K kiwi with C cheese; vegetable bowls T tomato,
-- U cucumber, L leaf, A capsicum; J juice. The first customer of level 3 orders the tomato (its demo).
CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
INSERT INTO Order_Management (Level1, Level2, Level3) VALUES
	('M','K','T'),
	('J','MK','MS,J'),
	('MS','S,J','T,J'),
	('M,J','MS','MK'),
	(NULL,'MSK','T');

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
	('U0',8,0,0,5,200,0,'U0'),
	('U1',10,0,0,5,500,2,'U1'),
	('U2',12,0,0,5,1000,5,'U2'),
	('U3',14,0,0,5,0,0,'U3');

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
	(9,'Cucumber','Cucumber','U0',0,5);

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
