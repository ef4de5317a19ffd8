-- SeaFoodDB: the SeaFood restaurant (StateSelected 2, scene 3), read by DBSeaFood, PopCornMachine (soup stove),
-- Kitchen_Upgrade, GameOverUpdate, Game_Complition, MainGameController and DatabaseUI. IDs are TEXT, numbers INTEGER;
-- no NULL in a read column. Levels 1-3 are playable: 1 fish (F) and mango juice (J), 2 adds lemon (L), 3 adds parsley (K).
-- Prawn 4 and crab 16 (the pots DBSeaFood.cs:174,194 shows only from those levels); soup 6 and sauce 9 are guesses.
CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order (DBSeaFood.setItemsFromDatabase, DBSeaFood.cs:107-113): the Kitchen order, then Level.
CREATE TABLE Current_Items_Table (JuiceDispenser TEXT NOT NULL, Juice TEXT NOT NULL, FishPot TEXT NOT NULL, Fish TEXT NOT NULL,
	TableTop TEXT NOT NULL, Lemon TEXT NOT NULL, Parsley TEXT NOT NULL, PrawnPot TEXT NOT NULL, Prawn TEXT NOT NULL,
	SoupStove TEXT NOT NULL, Soup TEXT NOT NULL, CrabPot TEXT NOT NULL, Crab TEXT NOT NULL, Sauce TEXT NOT NULL, Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('JD0','J0','FP0','F0','TT0','L0','K0','PP0','P0','SS0','S0','CP0','C0','U0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,4,35,120),(2,5,45,130),(3,6,65,150);

-- Tags as MovementSeaFood sets them on a plate: fish F, prawn P or crab C, then L (lemon), K (parsley), U (sauce);
-- J (juice glass) and S (soup bowl) come on their prefabs.
CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
INSERT INTO Order_Management (Level1, Level2, Level3) VALUES
	('F','F','FK'),
	('J','FL','FL'),
	('F,J','J','FLK,J'),
	('F','FL,J','J'),
	(NULL,'F','F'),
	(NULL,NULL,'FK,J');

-- Item_Id = product tag; Item1..Item4 = the current item ids in tag-letter order (their concatenation is the bubble sprite,
-- as DBSeaFood's getXImage() builds it: main + lemon + parsley + sauce).
CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
	Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES
	('F','F0','','',''),
	('FL','F0','L0','',''),
	('FK','F0','K0','',''),
	('FU','F0','U0','',''),
	('FLK','F0','L0','K0',''),
	('FLU','F0','L0','U0',''),
	('FKU','F0','K0','U0',''),
	('FLKU','F0','L0','K0','U0'),
	('P','P0','','',''),
	('PL','P0','L0','',''),
	('PK','P0','K0','',''),
	('PU','P0','U0','',''),
	('PLK','P0','L0','K0',''),
	('PLU','P0','L0','U0',''),
	('PKU','P0','K0','U0',''),
	('PLKU','P0','L0','K0','U0'),
	('C','C0','','',''),
	('CL','C0','L0','',''),
	('CK','C0','K0','',''),
	('CU','C0','U0','',''),
	('CLK','C0','L0','K0',''),
	('CLU','C0','L0','U0',''),
	('CKU','C0','K0','U0',''),
	('CLKU','C0','L0','K0','U0'),
	('L','L0','','',''),
	('K','K0','','',''),
	('U','U0','','',''),
	('LK','L0','K0','',''),
	('LU','L0','U0','',''),
	('KU','K0','U0','',''),
	('LKU','L0','K0','U0',''),
	('S','S0','','',''),
	('J','J0','','','');

-- Every id that DBSeaFood, Kitchen_Upgrade and GameOverUpdate read, X0..X3. Pots and machines: Preparation_Time (s)
-- and Portion_At_Once (pots <= 3 slots, ItemPlacingSeaFood.cs:44-46; table top <= 6 plates, :43; soup <= 3 bowls,
-- PopCornMachine; juice glasses <= 3, MainGameController.cs:536-551); ingredients: Price.
CREATE TABLE Items_Table (Ingredient_Id TEXT NOT NULL, Price INTEGER NOT NULL DEFAULT 0, Preparation_Time INTEGER NOT NULL DEFAULT 0,
	Portion_At_Once INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1,
	Coins_For_Upgrade INTEGER NOT NULL DEFAULT 0, Diamonds_For_Upgrade INTEGER NOT NULL DEFAULT 0,
	Image_Name TEXT NOT NULL DEFAULT '');
INSERT INTO Items_Table VALUES
	('JD0',0,5,1,1,200,0,'JD0'),
	('JD1',0,4,2,1,500,2,'JD1'),
	('JD2',0,3,3,1,1000,5,'JD2'),
	('JD3',0,3,3,1,0,0,'JD3'),
	('J0',8,0,0,1,200,0,'J0'),
	('J1',10,0,0,1,500,2,'J1'),
	('J2',12,0,0,1,1000,5,'J2'),
	('J3',14,0,0,1,0,0,'J3'),
	('FP0',0,6,2,1,200,0,'FP0'),
	('FP1',0,5,2,1,500,2,'FP1'),
	('FP2',0,4,3,1,1000,5,'FP2'),
	('FP3',0,3,3,1,0,0,'FP3'),
	('F0',10,0,0,1,200,0,'F0'),
	('F1',12,0,0,1,500,2,'F1'),
	('F2',14,0,0,1,1000,5,'F2'),
	('F3',16,0,0,1,0,0,'F3'),
	('TT0',0,0,2,1,200,0,'TT0'),
	('TT1',0,0,3,1,500,2,'TT1'),
	('TT2',0,0,4,1,1000,5,'TT2'),
	('TT3',0,0,6,1,0,0,'TT3'),
	('L0',3,0,0,2,200,0,'L0'),
	('L1',4,0,0,2,500,2,'L1'),
	('L2',5,0,0,2,1000,5,'L2'),
	('L3',6,0,0,2,0,0,'L3'),
	('K0',3,0,0,3,200,0,'K0'),
	('K1',4,0,0,3,500,2,'K1'),
	('K2',5,0,0,3,1000,5,'K2'),
	('K3',6,0,0,3,0,0,'K3'),
	('PP0',0,7,2,4,200,0,'PP0'),
	('PP1',0,6,2,4,500,2,'PP1'),
	('PP2',0,5,3,4,1000,5,'PP2'),
	('PP3',0,4,3,4,0,0,'PP3'),
	('P0',12,0,0,4,200,0,'P0'),
	('P1',14,0,0,4,500,2,'P1'),
	('P2',16,0,0,4,1000,5,'P2'),
	('P3',18,0,0,4,0,0,'P3'),
	('SS0',0,6,1,6,200,0,'SS0'),
	('SS1',0,5,2,6,500,2,'SS1'),
	('SS2',0,4,3,6,1000,5,'SS2'),
	('SS3',0,3,3,6,0,0,'SS3'),
	('S0',8,0,0,6,200,0,'S0'),
	('S1',10,0,0,6,500,2,'S1'),
	('S2',12,0,0,6,1000,5,'S2'),
	('S3',14,0,0,6,0,0,'S3'),
	('CP0',0,8,2,16,200,0,'CP0'),
	('CP1',0,7,2,16,500,2,'CP1'),
	('CP2',0,6,3,16,1000,5,'CP2'),
	('CP3',0,5,3,16,0,0,'CP3'),
	('C0',14,0,0,16,200,0,'C0'),
	('C1',16,0,0,16,500,2,'C1'),
	('C2',18,0,0,16,1000,5,'C2'),
	('C3',20,0,0,16,0,0,'C3'),
	('U0',4,0,0,9,200,0,'U0'),
	('U1',5,0,0,9,500,2,'U1'),
	('U2',6,0,0,9,1000,5,'U2'),
	('U3',7,0,0,9,0,0,'U3');

-- The Kitchen list (Kitchen_Upgrade.cs:576-619): Number = row position, Item = the Current_Items_Table column,
-- FullName as the purchase code compares it.
CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
	Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
	(0,'JuiceDispenser','Juice Dispenser','JD0',0,1),
	(1,'Juice','Mango Juice','J0',0,1),
	(2,'FishPot','Fish Pot','FP0',0,1),
	(3,'Fish','Fish','F0',0,1),
	(4,'TableTop','Table Top','TT0',0,1),
	(5,'Lemon','Lemon','L0',0,2),
	(6,'Parsley','Parsley','K0',0,3),
	(7,'PrawnPot','Prawn Pot','PP0',0,4),
	(8,'Prawn','Prawn','P0',0,4),
	(9,'SoupStove','Soup Stove','SS0',0,6),
	(10,'Soup','Soup','S0',0,6),
	(11,'CrabPot','Crab Pot','CP0',0,16),
	(12,'Crab','Crab','C0',0,16),
	(13,'Sauce','Sauce','U0',0,9);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

-- The achievements panel reads ids '1'..'14' for SeaFood (New_Achievement_Script.cs:53-59); Item_Name is a served tag.
CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
	Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
	Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
	('1','F',0,'10','0','50','Serve 10 Fish','10 Fish served'),
	('2','J',0,'10','0','50','Serve 10 Mango Juices','10 Mango Juices served'),
	('3','FL',0,'15','0','75','Serve 15 Fish with Lemon','15 Fish with Lemon served'),
	('4','FK',0,'15','0','75','Serve 15 Fish with Parsley','15 Fish with Parsley served'),
	('5','FLK',0,'20','0','100','Serve 20 Fish with Lemon and Parsley','20 Fish with Lemon and Parsley served'),
	('6','P',0,'20','0','100','Serve 20 Prawns','20 Prawns served'),
	('7','PL',0,'20','0','100','Serve 20 Prawns with Lemon','20 Prawns with Lemon served'),
	('8','S',0,'25','0','125','Serve 25 Soups','25 Soups served'),
	('9','PLK',0,'25','0','125','Serve 25 Prawns with Lemon and Parsley','25 Prawns with Lemon and Parsley served'),
	('10','FLKU',0,'25','0','125','Serve 25 Fish with Lemon, Parsley and Sauce','25 Fish with Lemon, Parsley and Sauce served'),
	('11','PLKU',0,'30','0','150','Serve 30 Prawns with Lemon, Parsley and Sauce','30 Prawns with Lemon, Parsley and Sauce served'),
	('12','C',0,'30','0','150','Serve 30 Crabs','30 Crabs served'),
	('13','CL',0,'30','0','150','Serve 30 Crabs with Lemon','30 Crabs with Lemon served'),
	('14','CLKU',0,'35','0','175','Serve 35 Crabs with Lemon, Parsley and Sauce','35 Crabs with Lemon, Parsley and Sauce served');
