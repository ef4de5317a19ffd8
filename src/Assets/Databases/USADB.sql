-- USADB: the USA restaurant (StateSelected 7, scene 8), read by DBUSA, Kitchen_Upgrade, GameOverUpdate,
-- DatabaseUI and MainGameController. Levels 1-3 are playable: 1 pancake (with blueberry) and coffee,
-- 2 adds butter, 3 adds strawberry. Egg 5, tomato 7, donut 8.
CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order (DBUSA.setItemsFromDatabase): the Kitchen order, then Level.
CREATE TABLE Current_Items_Table (CoffeeMachine TEXT NOT NULL, Coffee TEXT NOT NULL, PanCakePan TEXT NOT NULL, PanCake TEXT NOT NULL,
	Blueberry TEXT NOT NULL, TableTop TEXT NOT NULL, Butter TEXT NOT NULL, Strawberry TEXT NOT NULL, EggPan TEXT NOT NULL, Egg TEXT NOT NULL,
	Tomato TEXT NOT NULL, DonutMachine TEXT NOT NULL, Donut TEXT NOT NULL, Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('CM0','C0','PP0','P0','B0','TT0','U0','S0','EP0','E0','T0','DM0','D0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,4,35,120),(2,5,50,130),(3,6,70,150);

CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
INSERT INTO Order_Management (Level1, Level2, Level3) VALUES
	('P','PU','PS'),
	('C','P','PBS'),
	('PB','PBU','C'),
	('P,C','C','PSU'),
	(NULL,'PU,C','PBSU'),
	(NULL,NULL,'P,C');

-- Item_Id = product tag; Item1..Item4 = the current item ids in tag-letter order (their concatenation is the bubble sprite).
CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
	Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES
	('P','P0','','',''),
	('PB','P0','B0','',''),
	('PS','P0','S0','',''),
	('PU','P0','U0','',''),
	('PBS','P0','B0','S0',''),
	('PSU','P0','S0','U0',''),
	('PBU','P0','B0','U0',''),
	('PBSU','P0','B0','S0','U0'),
	('E','E0','','',''),
	('EB','E0','B0','',''),
	('ES','E0','S0','',''),
	('ET','E0','T0','',''),
	('EBS','E0','B0','S0',''),
	('EST','E0','S0','T0',''),
	('EBT','E0','B0','T0',''),
	('EBST','E0','B0','S0','T0'),
	('D','D0','','',''),
	('C','C0','','','');

-- Every id that DBUSA, Kitchen_Upgrade and GameOverUpdate read, X0..X3. Pans and machines: Preparation_Time (s) and
-- Portion_At_Once (pans <= 3 slots, table top <= 6, coffee cups <= 3, donut <= 3); ingredients: Price.
CREATE TABLE Items_Table (Ingredient_Id TEXT NOT NULL, Price INTEGER NOT NULL DEFAULT 0, Preparation_Time INTEGER NOT NULL DEFAULT 0,
	Portion_At_Once INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1,
	Coins_For_Upgrade INTEGER NOT NULL DEFAULT 0, Diamonds_For_Upgrade INTEGER NOT NULL DEFAULT 0,
	Image_Name TEXT NOT NULL DEFAULT '');
INSERT INTO Items_Table VALUES
	('CM0',0,6,1,1,200,0,'CM0'),
	('CM1',0,5,2,1,500,2,'CM1'),
	('CM2',0,4,3,1,1000,5,'CM2'),
	('CM3',0,3,3,1,0,0,'CM3'),
	('C0',6,0,0,1,200,0,'C0'),
	('C1',8,0,0,1,500,2,'C1'),
	('C2',10,0,0,1,1000,5,'C2'),
	('C3',12,0,0,1,0,0,'C3'),
	('PP0',0,8,2,1,200,0,'PP0'),
	('PP1',0,7,2,1,500,2,'PP1'),
	('PP2',0,6,3,1,1000,5,'PP2'),
	('PP3',0,5,3,1,0,0,'PP3'),
	('P0',10,0,0,1,200,0,'P0'),
	('P1',12,0,0,1,500,2,'P1'),
	('P2',14,0,0,1,1000,5,'P2'),
	('P3',16,0,0,1,0,0,'P3'),
	('B0',3,0,0,1,200,0,'B0'),
	('B1',4,0,0,1,500,2,'B1'),
	('B2',5,0,0,1,1000,5,'B2'),
	('B3',6,0,0,1,0,0,'B3'),
	('TT0',0,0,2,1,200,0,'TT0'),
	('TT1',0,0,3,1,500,2,'TT1'),
	('TT2',0,0,4,1,1000,5,'TT2'),
	('TT3',0,0,6,1,0,0,'TT3'),
	('U0',3,0,0,2,200,0,'U0'),
	('U1',4,0,0,2,500,2,'U1'),
	('U2',5,0,0,2,1000,5,'U2'),
	('U3',6,0,0,2,0,0,'U3'),
	('S0',4,0,0,3,200,0,'S0'),
	('S1',5,0,0,3,500,2,'S1'),
	('S2',6,0,0,3,1000,5,'S2'),
	('S3',7,0,0,3,0,0,'S3'),
	('EP0',0,8,2,5,200,0,'EP0'),
	('EP1',0,7,2,5,500,2,'EP1'),
	('EP2',0,6,3,5,1000,5,'EP2'),
	('EP3',0,5,3,5,0,0,'EP3'),
	('E0',10,0,0,5,200,0,'E0'),
	('E1',12,0,0,5,500,2,'E1'),
	('E2',14,0,0,5,1000,5,'E2'),
	('E3',16,0,0,5,0,0,'E3'),
	('T0',3,0,0,7,200,0,'T0'),
	('T1',4,0,0,7,500,2,'T1'),
	('T2',5,0,0,7,1000,5,'T2'),
	('T3',6,0,0,7,0,0,'T3'),
	('DM0',0,10,1,8,200,0,'DM0'),
	('DM1',0,9,2,8,500,2,'DM1'),
	('DM2',0,8,3,8,1000,5,'DM2'),
	('DM3',0,6,3,8,0,0,'DM3'),
	('D0',12,0,0,8,200,0,'D0'),
	('D1',14,0,0,8,500,2,'D1'),
	('D2',16,0,0,8,1000,5,'D2'),
	('D3',18,0,0,8,0,0,'D3');

-- The Kitchen list (Kitchen_Upgrade.cs:804-844): Number = row position, Item = the Current_Items_Table column,
-- FullName as the purchase code compares it ("Kiwi" is the tomato, as there).
CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
	Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
	(0,'CoffeeMachine','Coffee Machine','CM0',0,1),
	(1,'Coffee','Coffee','C0',0,1),
	(2,'PanCakePan','PanCake Pan','PP0',0,1),
	(3,'PanCake','PanCake','P0',0,1),
	(4,'Blueberry','Blueberry','B0',0,1),
	(5,'TableTop','Table Top','TT0',0,1),
	(6,'Butter','Butter','U0',0,2),
	(7,'Strawberry','Strawberry','S0',0,3),
	(8,'EggPan','Scrumbled Egg Pan','EP0',0,5),
	(9,'Egg','Scrumbled Egg','E0',0,5),
	(10,'Tomato','Kiwi','T0',0,7),
	(11,'DonutMachine','Donut Machine','DM0',0,8),
	(12,'Donut','Donut','D0',0,8);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

-- The achievements panel reads ids '1'..'10' (New_Achievement_Script.cs:53-59); Item_Name is a served tag.
CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
	Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
	Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
	('1','P',0,'10','0','50','Serve 10 Pancakes','10 Pancakes served'),
	('2','C',0,'10','0','50','Serve 10 Coffees','10 Coffees served'),
	('3','PB',0,'15','0','75','Serve 15 Pancakes with Blueberry','15 Pancakes with Blueberry served'),
	('4','PU',0,'15','0','75','Serve 15 Pancakes with Butter','15 Pancakes with Butter served'),
	('5','PS',0,'20','0','100','Serve 20 Pancakes with Strawberry','20 Pancakes with Strawberry served'),
	('6','PBSU',0,'20','0','100','Serve 20 Pancakes with Blueberry, Strawberry and Butter','20 Pancakes with Blueberry, Strawberry and Butter served'),
	('7','E',0,'20','0','100','Serve 20 Scrambled Eggs','20 Scrambled Eggs served'),
	('8','ET',0,'25','0','125','Serve 25 Scrambled Eggs with Tomato','25 Scrambled Eggs with Tomato served'),
	('9','EBST',0,'25','0','125','Serve 25 Scrambled Eggs with Blueberry, Strawberry and Tomato','25 Scrambled Eggs with Blueberry, Strawberry and Tomato served'),
	('10','D',0,'30','0','150','Serve 30 Donuts','30 Donuts served');
