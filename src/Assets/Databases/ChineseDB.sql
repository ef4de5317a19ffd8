-- ChineseDB: the Chinese restaurant (StateSelected 3, scene 4), read by DBChinese, PopCornMachine (soup stove),
-- Kitchen_Upgrade, GameOverUpdate, Game_Complition, MainGameController and DatabaseUI. IDs are TEXT, numbers INTEGER;
-- no NULL in a read column. Levels 1-3 are playable: 1 chicken and tea, 2 adds leaf, 3 adds the vegetable salad (onion);
-- levels 4-40 bring the other dishes as their items unlock.
-- Sauce 4, soup 9 (guesses); springroll 6 and momos 16 are the levels from which DBChinese shows their pans (DBChinese.cs:206, 222).
CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order (DBChinese.LoadingFromDB, DBChinese.cs:136-154): the Kitchen order, then Level.
CREATE TABLE Current_Items_Table (TeaMachine TEXT NOT NULL, Tea TEXT NOT NULL, Chicken TEXT NOT NULL, ChickenPan TEXT NOT NULL,
	Leaf TEXT NOT NULL, Onion TEXT NOT NULL, TableTop TEXT NOT NULL, SpringRoll TEXT NOT NULL, SpringRollPan TEXT NOT NULL,
	Sauce TEXT NOT NULL, Momos TEXT NOT NULL, MomosPan TEXT NOT NULL, Soup TEXT NOT NULL, SoupStove TEXT NOT NULL, Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('TM0','T0','C0','CP0','L0','O0','TT0','S0','SP0','A0','M0','MP0','U0','SS0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
-- Levels 4-40: one customer more every third level, target +4 and time +5 s a level.
INSERT INTO Level_Info VALUES (1,4,30,120),(2,5,45,130),(3,6,60,150),
	(4,6,64,155),(5,6,68,160),(6,7,72,165),(7,7,76,170),(8,7,80,175),(9,8,84,180),(10,8,88,185),(11,8,92,190),(12,9,96,195),(13,9,100,200),
	(14,9,104,205),(15,10,108,210),(16,10,112,215),(17,10,116,220),(18,11,120,225),(19,11,124,230),(20,11,128,235),(21,12,132,240),(22,12,136,245),(23,12,140,250),
	(24,13,144,255),(25,13,148,260),(26,13,152,265),(27,14,156,270),(28,14,160,275),(29,14,164,280),(30,15,168,285),(31,15,172,290),(32,15,176,295),(33,16,180,300),
	(34,16,184,305),(35,16,188,310),(36,17,192,315),(37,17,196,320),(38,17,200,325),(39,18,204,330),(40,18,208,335);

-- Tags (MovementChinese): C chicken, S springroll, M momos, each + L leaf, O onion, A sauce in that order (CLOA...);
-- T tea (the _ChineseFood/fullGlass prefab), U soup (the soup stove's prefab).
CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
-- One row per customer, one column per level. From level 4 a level first brings the dishes unlocked by then that
-- were never ordered (sauce 4, springroll 6, momos 16), then goes round all its dishes; every second customer adds tea,
-- from level 9 tea or soup.
INSERT INTO Order_Management VALUES
	('C','CL','CO','CA','CLOA','S','SLOA','S','SA','SOA','CL','CLO','CLOA','SO','SLA','M','CA','COA','SL','SLO','SLOA','MO','MLA','C','CA','COA','SL','SLO','SLOA','MO','MLA','C','CA','COA','SL','SLO','SLOA','MO','MLA','C'),
	('T','T','CLO,T','CLA,T','C,T','SL,T','CLA,T','SL,T','SLO,T','SLOA,T','CO,T','CLA,T','S,T','SA,T','SOA,T','ML,T','CLO,T','CLOA,T','SO,T','SLA,T','M,T','MA,T','MOA,T','CL,T','CLO,T','CLOA,T','SO,T','SLA,T','M,T','MA,T','MOA,T','CL,T','CLO,T','CLOA,T','SO,T','SLA,T','M,T','MA,T','MOA,T','CL,T'),
	('C,T','C,T','T','COA','CL','SO','COA','SO','SLA','C','CA','COA','SL','SLO','SLOA','MO','CLA','S','SA','SOA','ML','MLO','MLOA','CO','CLA','S','SA','SOA','ML','MLO','MLOA','CO','CLA','S','SA','SOA','ML','MLO','MLOA','CO'),
	('C','CL,T','CL','CLOA,T','CO,T','SA,T','CLOA,T','SA,T','SOA,U','CL,U','CLO,U','CLOA,U','SO,U','SLA,U','C,U','MA,U','COA,U','SL,U','SLO,U','SLOA,U','MO,U','MLA,U','C,U','CA,U','COA,U','SL,U','SLO,U','SLOA,U','MO,U','MLA,U','C,U','CA,U','COA,U','SL,U','SLO,U','SLOA,U','MO,U','MLA,U','C,U','CA,U'),
	(NULL,'C','C,T','CLO','CA','SLO','S','SLO','SLOA','CO','CLA','S','SA','SOA','CL','MLO','CLOA','SO','SLA','M','MA','MOA','CL','CLO','CLOA','SO','SLA','M','MA','MOA','CL','CLO','CLOA','SO','SLA','M','MA','MOA','CL','CLO'),
	(NULL,NULL,'CO,T','CLA,T','CLO,T','SLA,T','SL,T','SLA,T','C,T','CA,T','COA,T','SL,T','SLO,T','SLOA,T','CO,T','MLA,T','S,T','SA,T','SOA,T','ML,T','MLO,T','MLOA,T','CO,T','CLA,T','S,T','SA,T','SOA,T','ML,T','MLO,T','MLOA,T','CO,T','CLA,T','S,T','SA,T','SOA,T','ML,T','MLO,T','MLOA,T','CO,T','CLA,T'),
	(NULL,NULL,NULL,NULL,NULL,'SOA','SO','SOA','CL','CLO','CLOA','SO','SLA','C','CA','MOA','SL','SLO','SLOA','MO','MLA','C','CA','COA','SL','SLO','SLOA','MO','MLA','C','CA','COA','SL','SLO','SLOA','MO','MLA','C','CA','COA'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'CO,U','CLA,U','S,U','SA,U','SOA,U','CL,U','CLO,U','MLOA,U','SO,U','SLA,U','M,U','MA,U','MOA,U','CL,U','CLO,U','CLOA,U','SO,U','SLA,U','M,U','MA,U','MOA,U','CL,U','CLO,U','CLOA,U','SO,U','SLA,U','M,U','MA,U','MOA,U','CL,U','CLO,U','CLOA,U'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'SLO','SLOA','CO','CLA','C','SA','SOA','ML','MLO','MLOA','CO','CLA','S','SA','SOA','ML','MLO','MLOA','CO','CLA','S','SA','SOA','ML','MLO','MLOA','CO','CLA','S'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'COA,T','CL,T','SLO,T','SLOA,T','MO,T','MLA,T','C,T','CA,T','COA,T','SL,T','SLO,T','SLOA,T','MO,T','MLA,T','C,T','CA,T','COA,T','SL,T','SLO,T','SLOA,T','MO,T','MLA,T','C,T','CA,T','COA,T','SL,T'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'M','MA','MOA','CL','CLO','CLOA','SO','SLA','M','MA','MOA','CL','CLO','CLOA','SO','SLA','M','MA','MOA','CL','CLO','CLOA','SO'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'CO,U','CLA,U','S,U','SA,U','SOA,U','ML,U','MLO,U','MLOA,U','CO,U','CLA,U','S,U','SA,U','SOA,U','ML,U','MLO,U','MLOA,U','CO,U','CLA,U','S,U','SA,U'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'SLO','SLOA','MO','MLA','C','CA','COA','SL','SLO','SLOA','MO','MLA','C','CA','COA','SL','SLO'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'MOA,T','CL,T','CLO,T','CLOA,T','SO,T','SLA,T','M,T','MA,T','MOA,T','CL,T','CLO,T','CLOA,T','SO,T','SLA,T'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'S','SA','SOA','ML','MLO','MLOA','CO','CLA','S','SA','SOA'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'MO,U','MLA,U','C,U','CA,U','COA,U','SL,U','SLO,U','SLOA,U'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'CLO','CLOA','SO','SLA','M'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'SOA,T','ML,T');

-- Item_Id = product tag; Item1..Item4 = the current item ids in tag-letter order (their concatenation is the bubble
-- sprite, as DBChinese's getXImage() build it).
CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
	Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES
	('C','C0','','',''),
	('CL','C0','L0','',''),
	('CO','C0','O0','',''),
	('CA','C0','A0','',''),
	('CLO','C0','L0','O0',''),
	('CLA','C0','L0','A0',''),
	('COA','C0','O0','A0',''),
	('CLOA','C0','L0','O0','A0'),
	('S','S0','','',''),
	('SL','S0','L0','',''),
	('SO','S0','O0','',''),
	('SA','S0','A0','',''),
	('SLO','S0','L0','O0',''),
	('SLA','S0','L0','A0',''),
	('SOA','S0','O0','A0',''),
	('SLOA','S0','L0','O0','A0'),
	('M','M0','','',''),
	('ML','M0','L0','',''),
	('MO','M0','O0','',''),
	('MA','M0','A0','',''),
	('MLO','M0','L0','O0',''),
	('MLA','M0','L0','A0',''),
	('MOA','M0','O0','A0',''),
	('MLOA','M0','L0','O0','A0'),
	('T','T0','','',''),
	('U','U0','','','');

-- Every id that DBChinese, Kitchen_Upgrade and GameOverUpdate read, X0..X3. Pans and machines: Preparation_Time (s)
-- and Portion_At_Once (pans <= 3 slots, ItemPlacingChinese.cs:42-44; table top <= 6 plates, :41; tea glasses <= 3,
-- MainGameController.cs:567-585; soup bowls <= 3, PopCornMachine.cs:149); ingredients: Price and Unlock_Level.
CREATE TABLE Items_Table (Ingredient_Id TEXT NOT NULL, Price INTEGER NOT NULL DEFAULT 0, Preparation_Time INTEGER NOT NULL DEFAULT 0,
	Portion_At_Once INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1,
	Coins_For_Upgrade INTEGER NOT NULL DEFAULT 0, Diamonds_For_Upgrade INTEGER NOT NULL DEFAULT 0,
	Image_Name TEXT NOT NULL DEFAULT '');
INSERT INTO Items_Table VALUES
	('TM0',0,5,1,1,200,0,'TM0'),
	('TM1',0,4,2,1,500,2,'TM1'),
	('TM2',0,3,3,1,1000,5,'TM2'),
	('TM3',0,2,3,1,0,0,'TM3'),
	('T0',6,0,0,1,200,0,'T0'),
	('T1',8,0,0,1,500,2,'T1'),
	('T2',10,0,0,1,1000,5,'T2'),
	('T3',12,0,0,1,0,0,'T3'),
	('C0',10,0,0,1,200,0,'C0'),
	('C1',12,0,0,1,500,2,'C1'),
	('C2',14,0,0,1,1000,5,'C2'),
	('C3',16,0,0,1,0,0,'C3'),
	('CP0',0,8,2,1,200,0,'CP0'),
	('CP1',0,7,2,1,500,2,'CP1'),
	('CP2',0,6,3,1,1000,5,'CP2'),
	('CP3',0,5,3,1,0,0,'CP3'),
	('L0',3,0,0,2,200,0,'L0'),
	('L1',4,0,0,2,500,2,'L1'),
	('L2',5,0,0,2,1000,5,'L2'),
	('L3',6,0,0,2,0,0,'L3'),
	('O0',3,0,0,3,200,0,'O0'),
	('O1',4,0,0,3,500,2,'O1'),
	('O2',5,0,0,3,1000,5,'O2'),
	('O3',6,0,0,3,0,0,'O3'),
	('TT0',0,0,2,1,200,0,'TT0'),
	('TT1',0,0,3,1,500,2,'TT1'),
	('TT2',0,0,4,1,1000,5,'TT2'),
	('TT3',0,0,6,1,0,0,'TT3'),
	('S0',12,0,0,6,200,0,'S0'),
	('S1',14,0,0,6,500,2,'S1'),
	('S2',16,0,0,6,1000,5,'S2'),
	('S3',18,0,0,6,0,0,'S3'),
	('SP0',0,8,2,6,200,0,'SP0'),
	('SP1',0,7,2,6,500,2,'SP1'),
	('SP2',0,6,3,6,1000,5,'SP2'),
	('SP3',0,5,3,6,0,0,'SP3'),
	('A0',4,0,0,4,200,0,'A0'),
	('A1',5,0,0,4,500,2,'A1'),
	('A2',6,0,0,4,1000,5,'A2'),
	('A3',7,0,0,4,0,0,'A3'),
	('M0',14,0,0,16,200,0,'M0'),
	('M1',16,0,0,16,500,2,'M1'),
	('M2',18,0,0,16,1000,5,'M2'),
	('M3',20,0,0,16,0,0,'M3'),
	('MP0',0,9,2,16,200,0,'MP0'),
	('MP1',0,8,2,16,500,2,'MP1'),
	('MP2',0,7,3,16,1000,5,'MP2'),
	('MP3',0,6,3,16,0,0,'MP3'),
	('U0',8,0,0,9,200,0,'U0'),
	('U1',10,0,0,9,500,2,'U1'),
	('U2',12,0,0,9,1000,5,'U2'),
	('U3',14,0,0,9,0,0,'U3'),
	('SS0',0,6,1,9,200,0,'SS0'),
	('SS1',0,5,2,9,500,2,'SS1'),
	('SS2',0,4,3,9,1000,5,'SS2'),
	('SS3',0,3,3,9,0,0,'SS3');

-- The Kitchen list (Kitchen_Upgrade.cs:621-664): Number = row position, Item = the Current_Items_Table column,
-- FullName as the purchase code compares it.
CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
	Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
	(0,'TeaMachine','Tea Machine','TM0',0,1),
	(1,'Tea','Tea','T0',0,1),
	(2,'Chicken','Chicken','C0',0,1),
	(3,'ChickenPan','Chicken Fry Pan','CP0',0,1),
	(4,'Leaf','Leaf','L0',0,2),
	(5,'Onion','Vegetable Salad','O0',0,3),
	(6,'TableTop','Table Top','TT0',0,1),
	(7,'SpringRoll','SpringRoll','S0',0,6),
	(8,'SpringRollPan','SpringRoll Fry Pan','SP0',0,6),
	(9,'Sauce','Sauce','A0',0,4),
	(10,'Momos','Momos','M0',0,16),
	(11,'MomosPan','Momos Fry Pan','MP0',0,16),
	(12,'Soup','Soup','U0',0,9),
	(13,'SoupStove','Soup Stove','SS0',0,9);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

-- The achievements panel reads ids '1'..'10' (New_Achievement_Script.cs:53-59); Item_Name is a served tag.
CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
	Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
	Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
	('1','C',0,'10','0','50','Serve 10 Fried Chicken','10 Fried Chicken served'),
	('2','T',0,'10','0','50','Serve 10 Teas','10 Teas served'),
	('3','CL',0,'15','0','75','Serve 15 Fried Chicken with Leaf','15 Fried Chicken with Leaf served'),
	('4','CLO',0,'15','0','75','Serve 15 Fried Chicken with Leaf and Salad','15 Fried Chicken with Leaf and Salad served'),
	('5','CLOA',0,'20','0','100','Serve 20 Fried Chicken with Leaf, Salad and Sauce','20 Fried Chicken with Leaf, Salad and Sauce served'),
	('6','S',0,'20','0','100','Serve 20 Spring Rolls','20 Spring Rolls served'),
	('7','SLOA',0,'20','0','100','Serve 20 Spring Rolls with Leaf, Salad and Sauce','20 Spring Rolls with Leaf, Salad and Sauce served'),
	('8','U',0,'25','0','125','Serve 25 Soups','25 Soups served'),
	('9','M',0,'25','0','125','Serve 25 Momos','25 Momos served'),
	('10','MLOA',0,'30','0','150','Serve 30 Momos with Leaf, Salad and Sauce','30 Momos with Leaf, Salad and Sauce served');
