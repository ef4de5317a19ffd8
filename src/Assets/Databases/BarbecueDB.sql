-- BarbecueDB: the Barbecue restaurant (StateSelected 4, scene 5), read by DBBarbecue, Kitchen_Upgrade, GameOverUpdate,
-- DatabaseUI and MainGameController. Levels 1-3: 1 fish and ice cream, 2 adds lemon, 3 adds leaf.
-- Juice 4, veggies 6, sauce 9, chicken 16 (the levels of MovementBarbecue's BarbecueLevel6/9/16 flags); levels 4-40
-- order the dishes unlocked by then, each dish first at the level where its last item unlocks.
CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order (DBBarbecue.setItemsFromDatabase): the Kitchen order, then Level.
CREATE TABLE Current_Items_Table (IceCreamMachine TEXT NOT NULL, IceCream TEXT NOT NULL, Fish TEXT NOT NULL, FishPan TEXT NOT NULL,
	Leaf TEXT NOT NULL, Lemon TEXT NOT NULL, TableTop TEXT NOT NULL, Veggies TEXT NOT NULL, VeggiesPan TEXT NOT NULL, Sauce TEXT NOT NULL,
	Chicken TEXT NOT NULL, ChickenPan TEXT NOT NULL, Juice TEXT NOT NULL, JuiceMachine TEXT NOT NULL, Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('IM0','I0','F0','FP0','K0','L0','TT0','V0','VP0','S0','C0','CP0','J0','JM0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,4,40,120),(2,5,60,130),(3,6,80,150),
	(4,7,85,168),(5,7,90,175),(6,7,95,182),(7,8,100,189),(8,8,105,196),(9,8,110,203),(10,9,115,210),(11,9,120,217),
	(12,9,125,224),(13,10,130,231),(14,10,135,238),(15,10,140,245),(16,11,145,252),(17,11,150,259),(18,11,155,266),(19,12,160,273),
	(20,12,165,280),(21,12,170,287),(22,13,175,294),(23,13,180,301),(24,13,185,308),(25,14,190,315),(26,14,195,322),(27,14,200,329),
	(28,15,205,336),(29,15,210,343),(30,15,215,350),(31,16,220,357),(32,16,225,364),(33,16,230,371),(34,17,235,378),(35,17,240,385),
	(36,17,245,392),(37,18,250,399),(38,18,255,406),(39,18,260,413),(40,19,265,420);

CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
-- One row per customer (the level's first Customer_No rows), one column per level. Levels 4-40: customers 6 + (level-1)/3,
-- target 80 + 5 per level after 3, time 140 + 7 x level; every second customer adds a drink (ice cream or juice).
INSERT INTO Order_Management VALUES
	('F','FL','FK','F,J','FL','V','VL','F','FS','FL','VS','FKS','V','FS','VLS','C','VKL','FKS','CKLS','VL','FS','CKL','VKS','F','CL','VS','FLS','CKS','V','FK','CS','VLS','FKLS','C','VK','FKL','CLS','VKLS','FL','CK'),
	('I','F','FKL','FL,I','FK,J','VL,I','FK,J','V,I','VS,J','VL,I','FKL,J','VKS,I','FL,J','VS,I','FKS,J','CL,I','CKL,J','VKS,I','F,J','CL,I','VS,J','FLS,I','CKS,J','V,I','FK,J','CS,I','VLS,J','FKLS,I','C,J','VK,I','FKL,J','CLS,I','VKLS,J','FL,I','CK,J','VKL,I','FKS,J','CKLS,I','VL,J','FS,I'),
	('F,I','FL,I','I','FK','FKL','VK','VK','FL','FLS','FK','VKL','FKLS','VL','FKL','VKS','CK','FLS','CKS','V','FK','CS','VLS','FKLS','C','VK','FKL','CLS','VKLS','FL','CK','VKL','FKS','CKLS','VL','FS','CKL','VKS','F','CL','VS'),
	('F','I','FL','FKL,J','F,I','VKL,J','FKL,I','VL,J','VLS,I','VK,J','FLS,I','VKLS,J','FK,I','VKL,J','FKLS,I','CS,J','VLS,I','FKLS,J','C,I','VK,J','FKL,I','CLS,J','VKLS,I','FL,J','CK,I','VKL,J','FKS,I','CKLS,J','VL,I','FS,J','CKL,I','VKS,J','F,I','CL,J','VS,I','FLS,J','CKS,I','V,J','FK,I','CS,J'),
	(NULL,'FL','FKL,I','F','FL','FKL','VKL','FK','FKS','FS','VLS','F','VK','FLS','VKLS','CKL','CLS','VKLS','FL','CK','VKL','FKS','CKLS','VL','FS','CKL','VKS','F','CL','VS','FLS','CKS','V','FK','CS','VLS','FKLS','C','VK','FKL'),
	(NULL,NULL,'F,I','FL,I','FK,J','F,I','F,J','VK,I','VKS,J','VS,I','FKS,J','V,I','FS,J','VLS,I','F,J','CLS,I','FKS,J','CKLS,I','VL,J','FS,I','CKL,J','VKS,I','F,J','CL,I','VS,J','FLS,I','CKS,J','V,I','FK,J','CS,I','VLS,J','FKLS,I','C,J','VK,I','FKL,J','CLS,I','VKLS,J','FL,I','CK,J','VKL,I'),
	(NULL,NULL,NULL,'FK','FKL','FL','V','FKL','FKLS','FKL','VKS','FL','VS','FKS','V','CKS','VKS','F','CL','VS','FLS','CKS','V','FK','CS','VLS','FKLS','C','VK','FKL','CLS','VKLS','FL','CK','VKL','FKS','CKLS','VL','FS','CKL'),
	(NULL,NULL,NULL,NULL,NULL,NULL,'FL,I','VKL,J','VKLS,I','VKL,J','FKLS,I','VL,J','FKL,I','VKS,J','FL,I','CKLS,J','CKS,I','V,J','FK,I','CS,J','VLS,I','FKLS,J','C,I','VK,J','FKL,I','CLS,J','VKLS,I','FL,J','CK,I','VKL,J','FKS,I','CKLS,J','VL,I','FS,J','CKL,I','VKS,J','F,I','CL,J','VS,I','FLS,J'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'FLS','VKLS','FK','VKL','FKLS','VL','FS','FKLS','C','VK','FKL','CLS','VKLS','FL','CK','VKL','FKS','CKLS','VL','FS','CKL','VKS','F','CL','VS','FLS','CKS','V','FK','CS','VLS'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'FLS,J','VKLS,I','FK,J','VS,I','VKLS,J','FL,I','CK,J','VKL,I','FKS,J','CKLS,I','VL,J','FS,I','CKL,J','VKS,I','F,J','CL,I','VS,J','FLS,I','CKS,J','V,I','FK,J','CS,I','VLS,J','FKLS,I','C,J','VK,I','FKL,J','CLS,I'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'FKL','CKLS','VL','FS','CKL','VKS','F','CL','VS','FLS','CKS','V','FK','CS','VLS','FKLS','C','VK','FKL','CLS','VKLS','FL','CK','VKL','FKS'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'VS,I','FLS,J','CKS,I','V,J','FK,I','CS,J','VLS,I','FKLS,J','C,I','VK,J','FKL,I','CLS,J','VKLS,I','FL,J','CK,I','VKL,J','FKS,I','CKLS,J','VL,I','FS,J','CKL,I','VKS,J'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'C','VK','FKL','CLS','VKLS','FL','CK','VKL','FKS','CKLS','VL','FS','CKL','VKS','F','CL','VS','FLS','CKS'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'FKS,J','CKLS,I','VL,J','FS,I','CKL,J','VKS,I','F,J','CL,I','VS,J','FLS,I','CKS,J','V,I','FK,J','CS,I','VLS,J','FKLS,I'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'VS','FLS','CKS','V','FK','CS','VLS','FKLS','C','VK','FKL','CLS','VKLS'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'C,I','VK,J','FKL,I','CLS,J','VKLS,I','FL,J','CK,I','VKL,J','FKS,I','CKLS,J'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'FKS','CKLS','VL','FS','CKL','VKS','F'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'VS,J','FLS,I','CKS,J','V,I'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'C');

-- Item_Id = product tag; Item1..Item4 = the current item ids in tag-letter order (their concatenation is the bubble sprite).
CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
	Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES
	('F','F0','','',''),
	('FL','F0','L0','',''),
	('FK','F0','K0','',''),
	('FS','F0','S0','',''),
	('FKL','F0','K0','L0',''),
	('FLS','F0','L0','S0',''),
	('FKS','F0','K0','S0',''),
	('FKLS','F0','K0','L0','S0'),
	('V','V0','','',''),
	('VL','V0','L0','',''),
	('VK','V0','K0','',''),
	('VS','V0','S0','',''),
	('VKL','V0','K0','L0',''),
	('VLS','V0','L0','S0',''),
	('VKS','V0','K0','S0',''),
	('VKLS','V0','K0','L0','S0'),
	('C','C0','','',''),
	('CL','C0','L0','',''),
	('CK','C0','K0','',''),
	('CS','C0','S0','',''),
	('CKL','C0','K0','L0',''),
	('CLS','C0','L0','S0',''),
	('CKS','C0','K0','S0',''),
	('CKLS','C0','K0','L0','S0'),
	('I','I0','','',''),
	('J','J0','','','');

-- Every id that DBBarbecue, Kitchen_Upgrade and GameOverUpdate read, X0..X3. Grills and machines: Preparation_Time (s)
-- and Portion_At_Once (grills <= 3 slots, table top <= 6, ice cream cups <= 3, juice <= 3); ingredients: Price.
CREATE TABLE Items_Table (Ingredient_Id TEXT NOT NULL, Price INTEGER NOT NULL DEFAULT 0, Preparation_Time INTEGER NOT NULL DEFAULT 0,
	Portion_At_Once INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1,
	Coins_For_Upgrade INTEGER NOT NULL DEFAULT 0, Diamonds_For_Upgrade INTEGER NOT NULL DEFAULT 0,
	Image_Name TEXT NOT NULL DEFAULT '');
INSERT INTO Items_Table VALUES
	('IM0',0,6,1,1,200,0,'IM0'),
	('IM1',0,5,2,1,500,2,'IM1'),
	('IM2',0,4,3,1,1000,5,'IM2'),
	('IM3',0,3,3,1,0,0,'IM3'),
	('I0',6,0,0,1,200,0,'I0'),
	('I1',8,0,0,1,500,2,'I1'),
	('I2',10,0,0,1,1000,5,'I2'),
	('I3',12,0,0,1,0,0,'I3'),
	('F0',12,0,0,1,200,0,'F0'),
	('F1',14,0,0,1,500,2,'F1'),
	('F2',16,0,0,1,1000,5,'F2'),
	('F3',18,0,0,1,0,0,'F3'),
	('FP0',0,8,2,1,200,0,'FP0'),
	('FP1',0,7,2,1,500,2,'FP1'),
	('FP2',0,6,3,1,1000,5,'FP2'),
	('FP3',0,5,3,1,0,0,'FP3'),
	('K0',3,0,0,3,200,0,'K0'),
	('K1',4,0,0,3,500,2,'K1'),
	('K2',5,0,0,3,1000,5,'K2'),
	('K3',6,0,0,3,0,0,'K3'),
	('L0',3,0,0,2,200,0,'L0'),
	('L1',4,0,0,2,500,2,'L1'),
	('L2',5,0,0,2,1000,5,'L2'),
	('L3',6,0,0,2,0,0,'L3'),
	('TT0',0,0,2,1,200,0,'TT0'),
	('TT1',0,0,3,1,500,2,'TT1'),
	('TT2',0,0,4,1,1000,5,'TT2'),
	('TT3',0,0,6,1,0,0,'TT3'),
	('V0',10,0,0,6,200,0,'V0'),
	('V1',12,0,0,6,500,2,'V1'),
	('V2',14,0,0,6,1000,5,'V2'),
	('V3',16,0,0,6,0,0,'V3'),
	('VP0',0,8,2,6,200,0,'VP0'),
	('VP1',0,7,2,6,500,2,'VP1'),
	('VP2',0,6,3,6,1000,5,'VP2'),
	('VP3',0,5,3,6,0,0,'VP3'),
	('S0',4,0,0,9,200,0,'S0'),
	('S1',5,0,0,9,500,2,'S1'),
	('S2',6,0,0,9,1000,5,'S2'),
	('S3',7,0,0,9,0,0,'S3'),
	('C0',14,0,0,16,200,0,'C0'),
	('C1',16,0,0,16,500,2,'C1'),
	('C2',18,0,0,16,1000,5,'C2'),
	('C3',20,0,0,16,0,0,'C3'),
	('CP0',0,9,2,16,200,0,'CP0'),
	('CP1',0,8,2,16,500,2,'CP1'),
	('CP2',0,7,3,16,1000,5,'CP2'),
	('CP3',0,6,3,16,0,0,'CP3'),
	('J0',6,0,0,4,200,0,'J0'),
	('J1',8,0,0,4,500,2,'J1'),
	('J2',10,0,0,4,1000,5,'J2'),
	('J3',12,0,0,4,0,0,'J3'),
	('JM0',0,8,1,4,200,0,'JM0'),
	('JM1',0,7,2,4,500,2,'JM1'),
	('JM2',0,6,3,4,1000,5,'JM2'),
	('JM3',0,5,3,4,0,0,'JM3');

-- The Kitchen list (Kitchen_Upgrade.cs:666-709): Number = row position, Item = the Current_Items_Table column,
-- FullName as the purchase code compares it.
CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
	Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
	(0,'IceCreamMachine','Ice Cream Machine','IM0',0,1),
	(1,'IceCream','Ice Cream','I0',0,1),
	(2,'Fish','Fish','F0',0,1),
	(3,'FishPan','Fish Frying Grill','FP0',0,1),
	(4,'Leaf','Leaf','K0',0,3),
	(5,'Lemon','Lemon','L0',0,2),
	(6,'TableTop','Table Top','TT0',0,1),
	(7,'Veggies','Veggies','V0',0,6),
	(8,'VeggiesPan','Veggies Frying Grill','VP0',0,6),
	(9,'Sauce','Sauce','S0',0,9),
	(10,'Chicken','Chicken','C0',0,16),
	(11,'ChickenPan','Chicken Frying Grill','CP0',0,16),
	(12,'Juice','Juice','J0',0,4),
	(13,'JuiceMachine','Juice Machine','JM0',0,4);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

-- The achievements panel reads ids '1'..'10' (New_Achievement_Script.cs:53-59); Item_Name is a served tag.
CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
	Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
	Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
	('1','F',0,'10','0','50','Serve 10 Grilled Fish','10 Grilled Fish served'),
	('2','I',0,'10','0','50','Serve 10 Ice Creams','10 Ice Creams served'),
	('3','FL',0,'15','0','75','Serve 15 Grilled Fish with Lemon','15 Grilled Fish with Lemon served'),
	('4','FKL',0,'15','0','75','Serve 15 Grilled Fish with Leaf and Lemon','15 Grilled Fish with Leaf and Lemon served'),
	('5','J',0,'20','0','100','Serve 20 Juices','20 Juices served'),
	('6','V',0,'20','0','100','Serve 20 Grilled Veggies','20 Grilled Veggies served'),
	('7','VKL',0,'20','0','100','Serve 20 Grilled Veggies with Leaf and Lemon','20 Grilled Veggies with Leaf and Lemon served'),
	('8','FKLS',0,'25','0','125','Serve 25 Grilled Fish with Leaf, Lemon and Sauce','25 Grilled Fish with Leaf, Lemon and Sauce served'),
	('9','C',0,'25','0','125','Serve 25 Grilled Chicken','25 Grilled Chicken served'),
	('10','CKLS',0,'30','0','150','Serve 30 Grilled Chicken with Leaf, Lemon and Sauce','30 Grilled Chicken with Leaf, Lemon and Sauce served');
