-- CookingRestaurant: the FastFood restaurant (StateSelected 1, scene 2), read by DatabaseManagement, Kitchen_Upgrade,
-- GameOverUpdate, DatabaseUI and MainGameController. Levels 1-3 are playable: 1 burger with patty (BM) and cola, as the
-- level 1 tutorial has them (customer 1 a burger, customer 2 a cola); 2 adds the bread omlette (HD), its tutorial's
-- first customer; 3 mixes them. Later unlocks follow the levels of the tutorial keys (PlayerPrf.cs): noodles 4,
-- sauce 8, leaf 11, tomato 12, popcorn 18. Prices, times, portions and upgrade costs are guesses.
-- Levels 4-40: 6 customers, growing by one every 6 levels (12 at level 40); target 55 + 2 per level; time 180 s + 5 s
-- per level. Orders come from the dishes that the code makes and serves, once their items are unlocked: N from 4,
-- NS from 8, BML from 11, BMT and BMLT from 12, P from 18 (customer 1 of that level orders it first, as the tutorials
-- of 4 and 18 have it); BL, BT and BLT are never ordered (Movement adds leaf and tomato only to a burger with patty, and
-- OrdersChecking delivers none of them). Customer k: the level's dishes in turn, a cola with every second one, and
-- from level 20 a second dish with every third one.
-- The seed is already in the form DatabaseManagement's one-time migrations (CFDbUpdated, CFDbFastfood1) leave:
-- the Omlette/Bread names, no 'HDS' in orders, no 'BM,C' in Level18 (that order reads 'P'); so they change nothing.
CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order (DatabaseManagement.setItemsFromDatabase), then Level. LeafPlate and TomatoPlate are only written
-- by Kitchen_Upgrade.updatingPlateToDatabase (never read); their starting value is a guess.
CREATE TABLE Current_Items_Table (ColaMachine TEXT NOT NULL, Cola TEXT NOT NULL, BurgerPan TEXT NOT NULL, Meat TEXT NOT NULL,
	BurgerTable TEXT NOT NULL, Burger TEXT NOT NULL, NoodlesTable TEXT NOT NULL, Noodles TEXT NOT NULL, HotDogPan TEXT NOT NULL,
	HotDogTable TEXT NOT NULL, HotDogBun TEXT NOT NULL, HotDogChicken TEXT NOT NULL, Sauce TEXT NOT NULL, Leaf TEXT NOT NULL,
	Tomato TEXT NOT NULL, PopCornMachine TEXT NOT NULL, PopCorn TEXT NOT NULL, Level INTEGER NOT NULL,
	LeafPlate TEXT NOT NULL DEFAULT 'LP0', TomatoPlate TEXT NOT NULL DEFAULT 'TP0');
INSERT INTO Current_Items_Table VALUES ('CM0','C0','BP0','M0','BT0','B0','NT0','N0','HP0','HT0','H0','D0','S0','L0','T0','PM0','P0',1,'LP0','TP0');

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,4,30,180),(2,5,40,180),(3,6,55,180),(4,6,57,185),(5,6,59,190),(6,6,61,195),(7,6,63,200),(8,6,65,205),
	(9,6,67,210),(10,7,69,215),(11,7,71,220),(12,7,73,225),(13,7,75,230),(14,7,77,235),(15,7,79,240),(16,8,81,245),
	(17,8,83,250),(18,8,85,255),(19,8,87,260),(20,8,89,265),(21,8,91,270),(22,9,93,275),(23,9,95,280),(24,9,97,285),
	(25,9,99,290),(26,9,101,295),(27,9,103,300),(28,10,105,305),(29,10,107,310),(30,10,109,315),(31,10,111,320),(32,10,113,325),
	(33,10,115,330),(34,11,117,335),(35,11,119,340),(36,11,121,345),(37,11,123,350),(38,11,125,355),(39,11,127,360),(40,12,129,365);

-- Customer k gets row k (NULL past the level's customers). Level 1: BM then C first (the tutorial's two customers);
-- level 2: HD first (its tutorial); levels 4-40 as in the header.
CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
INSERT INTO Order_Management (Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10, Level11, Level12, Level13, Level14, Level15, Level16, Level17, Level18, Level19, Level20, Level21, Level22, Level23, Level24, Level25, Level26, Level27, Level28, Level29, Level30, Level31, Level32, Level33, Level34, Level35, Level36, Level37, Level38, Level39, Level40) VALUES
	('BM','HD','BM','N','BM','N','HD','NS','N','HD','BML','BMT','BM','BMLT','BMT','BML','NS','P','BML','NS','N','HD','BM','P','BMLT','BMT','BML','NS','N','HD','BM','P','BMLT','BMT','BML','NS','N','HD','BM','P'),
	('C','BM','HD','BM,C','N,C','HD,C','BM,C','N,C','HD,C','BM,C','N,C','BMLT,C','BMLT,C','BMT,C','BML,C','NS,C','N,C','BML,C','NS,C','N,C','HD,C','BM,C','P,C','BMLT,C','BMT,C','BML,C','NS,C','N,C','HD,C','BM,C','P,C','BMLT,C','BMT,C','BML,C','NS,C','N,C','HD,C','BM,C','P,C','BMLT,C'),
	('BM','C','BM,C','N','HD','BM','N','HD','BM','NS','HD','BMLT','BMT','BML','NS','N','HD','NS','N','HD,BM','BM,P','P,BMLT','BMLT,BMT','BMT,BML','BML,NS','NS,N','N,HD','HD,BM','BM,P','P,BMLT','BMLT,BMT','BMT,BML','BML,NS','NS,N','N,HD','HD,BM','BM,P','P,BMLT','BMLT,BMT','BMT,BML'),
	('BM,C','HD,C','HD,C','HD,C','BM,C','N,C','HD,C','BM,C','NS,C','N,C','BM,C','BMT,C','BML,C','NS,C','N,C','HD,C','BM,C','N,C','HD,C','BM,C','P,C','BMLT,C','BMT,C','BML,C','NS,C','N,C','HD,C','BM,C','P,C','BMLT,C','BMT,C','BML,C','NS,C','N,C','HD,C','BM,C','P,C','BMLT,C','BMT,C','BML,C'),
	(NULL,'BM','C','BM','N','HD','BM','NS','N','HD','BML','BML','NS','N','HD','BM','BMLT','HD','BM','P','BMLT','BMT','BML','NS','N','HD','BM','P','BMLT','BMT','BML','NS','N','HD','BM','P','BMLT','BMT','BML','NS'),
	(NULL,NULL,'BM,HD','N,C','HD,C','BM,C','N,C','N,C','HD,C','BM,C','NS,C','NS,C','N,C','HD,C','BM,C','BMLT,C','BMT,C','P','P,C','BMLT,BMT,C','BMT,BML,C','BML,NS,C','NS,N,C','N,HD,C','HD,BM,C','BM,P,C','P,BMLT,C','BMLT,BMT,C','BMT,BML,C','BML,NS,C','NS,N,C','N,HD,C','HD,BM,C','BM,P,C','P,BMLT,C','BMLT,BMT,C','BMT,BML,C','BML,NS,C','NS,N,C','N,HD,C'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'NS','N','N','HD','BM','BMLT','BMT','BML','P','BMLT','BMT','BML','NS','N','HD','BM','P','BMLT','BMT','BML','NS','N','HD','BM','P','BMLT','BMT','BML','NS','N','HD'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BML,C','NS,C','BMLT,C','BMT,C','BML,C','NS,C','N,C','HD,C','BM,C','P,C','BMLT,C','BMT,C','BML,C','NS,C','N,C','HD,C','BM,C','P,C','BMLT,C','BMT,C','BML,C','NS,C','N,C','HD,C','BM,C'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'HD,BM','BM,P','P,BMLT','BMLT,BMT','BMT,BML','BML,NS','NS,N','N,HD','HD,BM','BM,P','P,BMLT','BMLT,BMT','BMT,BML','BML,NS','NS,N','N,HD','HD,BM','BM,P','P,BMLT'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'N,C','HD,C','BM,C','P,C','BMLT,C','BMT,C','BML,C','NS,C','N,C','HD,C','BM,C','P,C','BMLT,C'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'NS','N','HD','BM','P','BMLT','BMT'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BML,NS,C');

-- Item_Id = product tag (the tags Movement and Sauce give a finished item; C and P come from their prefabs);
-- Item1..Item4 = the current item ids in the order of the loader's get*Image() (their concatenation is the bubble sprite).
CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
	Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES
	('BM','B0','M0','',''),
	('BL','B0','L0','',''),
	('BT','B0','T0','',''),
	('BLT','B0','L0','T0',''),
	('BML','B0','M0','L0',''),
	('BMT','B0','M0','T0',''),
	('BMLT','B0','M0','L0','T0'),
	('HD','H0','D0','',''),
	('N','N0','','',''),
	('NS','N0','S0','',''),
	('C','C0','','',''),
	('P','P0','','','');

-- Every id that DatabaseManagement, Kitchen_Upgrade and GameOverUpdate read, X0..X3. Pans and machines:
-- Preparation_Time (s) and Portion_At_Once (pans <= 4 slots, table tops <= 3, cola glasses <= 3, popcorn <= 3);
-- ingredients: Price; Unlock_Level as in the header.
CREATE TABLE Items_Table (Ingredient_Id TEXT NOT NULL, Price INTEGER NOT NULL DEFAULT 0, Preparation_Time INTEGER NOT NULL DEFAULT 0,
	Portion_At_Once INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1,
	Coins_For_Upgrade INTEGER NOT NULL DEFAULT 0, Diamonds_For_Upgrade INTEGER NOT NULL DEFAULT 0,
	Image_Name TEXT NOT NULL DEFAULT '');
INSERT INTO Items_Table VALUES
	('CM0',0,5,1,1,200,0,'CM0'),
	('CM1',0,4,2,1,500,2,'CM1'),
	('CM2',0,4,3,1,1000,5,'CM2'),
	('CM3',0,3,3,1,0,0,'CM3'),
	('C0',5,0,0,1,200,0,'C0'),
	('C1',6,0,0,1,500,2,'C1'),
	('C2',7,0,0,1,1000,5,'C2'),
	('C3',8,0,0,1,0,0,'C3'),
	('BP0',0,6,2,1,200,0,'BP0'),
	('BP1',0,5,3,1,500,2,'BP1'),
	('BP2',0,5,3,1,1000,5,'BP2'),
	('BP3',0,4,4,1,0,0,'BP3'),
	('M0',5,0,0,1,200,0,'M0'),
	('M1',6,0,0,1,500,2,'M1'),
	('M2',7,0,0,1,1000,5,'M2'),
	('M3',8,0,0,1,0,0,'M3'),
	('BT0',0,0,2,1,200,0,'BT0'),
	('BT1',0,0,2,1,500,2,'BT1'),
	('BT2',0,0,3,1,1000,5,'BT2'),
	('BT3',0,0,3,1,0,0,'BT3'),
	('B0',5,0,0,1,200,0,'B0'),
	('B1',6,0,0,1,500,2,'B1'),
	('B2',7,0,0,1,1000,5,'B2'),
	('B3',8,0,0,1,0,0,'B3'),
	('HP0',0,6,2,2,200,0,'HP0'),
	('HP1',0,5,3,2,500,2,'HP1'),
	('HP2',0,5,3,2,1000,5,'HP2'),
	('HP3',0,4,4,2,0,0,'HP3'),
	('HT0',0,0,2,2,200,0,'HT0'),
	('HT1',0,0,2,2,500,2,'HT1'),
	('HT2',0,0,3,2,1000,5,'HT2'),
	('HT3',0,0,3,2,0,0,'HT3'),
	('H0',5,0,0,2,200,0,'H0'),
	('H1',6,0,0,2,500,2,'H1'),
	('H2',7,0,0,2,1000,5,'H2'),
	('H3',8,0,0,2,0,0,'H3'),
	('D0',5,0,0,2,200,0,'D0'),
	('D1',6,0,0,2,500,2,'D1'),
	('D2',7,0,0,2,1000,5,'D2'),
	('D3',8,0,0,2,0,0,'D3'),
	('N0',10,0,0,4,200,0,'N0'),
	('N1',12,0,0,4,500,2,'N1'),
	('N2',14,0,0,4,1000,5,'N2'),
	('N3',16,0,0,4,0,0,'N3'),
	('NT0',0,0,2,4,200,0,'NT0'),
	('NT1',0,0,2,4,500,2,'NT1'),
	('NT2',0,0,3,4,1000,5,'NT2'),
	('NT3',0,0,3,4,0,0,'NT3'),
	('S0',3,0,0,8,200,0,'S0'),
	('S1',4,0,0,8,500,2,'S1'),
	('S2',5,0,0,8,1000,5,'S2'),
	('S3',6,0,0,8,0,0,'S3'),
	('L0',3,0,0,11,200,0,'L0'),
	('L1',4,0,0,11,500,2,'L1'),
	('L2',5,0,0,11,1000,5,'L2'),
	('L3',6,0,0,11,0,0,'L3'),
	('T0',3,0,0,12,200,0,'T0'),
	('T1',4,0,0,12,500,2,'T1'),
	('T2',5,0,0,12,1000,5,'T2'),
	('T3',6,0,0,12,0,0,'T3'),
	('PM0',0,8,1,18,200,0,'PM0'),
	('PM1',0,7,2,18,500,2,'PM1'),
	('PM2',0,6,3,18,1000,5,'PM2'),
	('PM3',0,5,3,18,0,0,'PM3'),
	('P0',8,0,0,18,200,0,'P0'),
	('P1',10,0,0,18,500,2,'P1'),
	('P2',12,0,0,18,1000,5,'P2'),
	('P3',14,0,0,18,0,0,'P3');

-- The Kitchen list (Kitchen_Upgrade.cs:520-574): Number = row position = childNum, Item = the Current_Items_Table column,
-- FullName as the purchase code compares it (the migrated Omlette/Bread names).
CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
	Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
	(0,'ColaMachine','Cola Dispenser','CM0',0,1),
	(1,'Cola','Cola','C0',0,1),
	(2,'BurgerPan','Burger Fry Pan','BP0',0,1),
	(3,'Meat','Burger Patties','M0',0,1),
	(4,'BurgerTable','Burger Table Top','BT0',0,1),
	(5,'Burger','Burger Buns','B0',0,1),
	(6,'HotDogPan','Omlette Grill Pan','HP0',0,2),
	(7,'HotDogTable','Bread Omlette Table Top','HT0',0,2),
	(8,'HotDogBun','Bread','H0',0,2),
	(9,'HotDogChicken','Eggs','D0',0,2),
	(10,'Noodles','Noodles','N0',0,4),
	(11,'NoodlesTable','Noodles Table Top','NT0',0,4),
	(12,'Sauce','Sauce','S0',0,8),
	(13,'Leaf','Leaf','L0',0,11),
	(14,'Tomato','Tomato','T0',0,12),
	(15,'PopCornMachine','PopCorn Fryer','PM0',0,18),
	(16,'PopCorn','PopCorn','P0',0,18);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

-- The achievements panel reads ids '1'..'10' (New_Achievement_Script.cs:53-59); Item_Name is a served tag. Texts in
-- the form the migration writes ('Serve N ...' / 'Achievement Completed' + two newlines + 'N ... Served').
CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
	Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
	Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
	('1','BM',0,'50','0','50','Serve 50 Burgers','Achievement Completed' || char(10) || char(10) || '50 Burgers Served'),
	('2','C',0,'50','0','50','Serve 50 Cola','Achievement Completed' || char(10) || char(10) || '50 Cola Served'),
	('3','HD',0,'150','0','100','Serve 150 Bread Omlette','Achievement Completed' || char(10) || char(10) || '150 Bread Omlette Served'),
	('4','N',0,'100','0','75','Serve 100 Noodles','Achievement Completed' || char(10) || char(10) || '100 Noodles Served'),
	('5','NS',0,'100','0','100','Serve 100 Noodles Sauce','Achievement Completed' || char(10) || char(10) || '100 Noodles Sauce Served'),
	('6','BML',0,'100','0','100','Serve 100 Burgers with Leaf','Achievement Completed' || char(10) || char(10) || '100 Burgers with Leaf Served'),
	('7','BML',0,'100','0','100','Serve 100 Burgers with Patty and Leaf','Achievement Completed' || char(10) || char(10) || '100 Burgers with Patty and Leaf Served'),
	('8','BMT',0,'100','0','100','Serve 100 Burgers with Patty and Tomato','Achievement Completed' || char(10) || char(10) || '100 Burgers with Patty and Tomato Served'),
	('9','BMLT',0,'150','0','150','Serve 150 Burgers with Patty, Leaf and Tomato','Achievement Completed' || char(10) || char(10) || '150 Burgers with Patty, Leaf and Tomato Served'),
	('10','P',0,'150','0','150','Serve 150 PopCorn','Achievement Completed' || char(10) || char(10) || '150 PopCorn Served');
