-- ChocolateDB: the Chocolate restaurant (StateSelected 9, scene 10), read by DBChocolate, Fridge, PopCornMachine,
-- Kitchen_Upgrade, GameOverUpdate, Game_Complition, MainGameController and DatabaseUI. IDs are TEXT, numbers INTEGER;
-- no NULL in a read column. Levels 1-3 are playable: 1 chocolate (butter, sugar, choco powder; the chocolate demo
-- serves it) and juice, 2 adds strawberry, 3 adds the candy (gelatin, colors). Kiwi 4, cotton candy 5 (guesses).
-- Levels 4-40: one more customer every third level, the target 5 coins and the time 5 s more a level; each level's
-- orders come from the dishes unlocked by then, each dish first at its last item's level (HK, CK 4; HTK, N 5; CTK 6).
CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order (DBChocolate.setItemsFromDatabase, DBChocolate.cs:99, 237): not the Kitchen order
-- (Gelatin, Colors and CandyPan come before Strawberry here).
CREATE TABLE Current_Items_Table (Juice TEXT NOT NULL, JuiceMachine TEXT NOT NULL, Butter TEXT NOT NULL, Sugar TEXT NOT NULL,
	ChocoPowder TEXT NOT NULL, ChocolatePan TEXT NOT NULL, Freezer TEXT NOT NULL, TableTop TEXT NOT NULL, Gelatin TEXT NOT NULL,
	Colors TEXT NOT NULL, CandyPan TEXT NOT NULL, Strawberry TEXT NOT NULL, Kiwi TEXT NOT NULL, CottonCandy TEXT NOT NULL,
	CottonCandyMachine TEXT NOT NULL, Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('J0','JM0','B0','S0','H0','HP0','FR0','TT0','G0','C0','CP0','T0','K0','N0','NM0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,4,40,150),(2,5,60,150),(3,6,80,180),
	(4,6,85,185),(5,6,90,190),(6,7,95,195),(7,7,100,200),(8,7,105,205),(9,8,110,210),(10,8,115,215),
	(11,8,120,220),(12,9,125,225),(13,9,130,230),(14,9,135,235),(15,10,140,240),(16,10,145,245),(17,10,150,250),
	(18,11,155,255),(19,11,160,260),(20,11,165,265),(21,12,170,270),(22,12,175,275),(23,12,180,280),(24,13,185,285),
	(25,13,190,290),(26,13,195,295),(27,14,200,300),(28,14,205,305),(29,14,210,310),(30,15,215,315),(31,15,220,320),
	(32,15,225,325),(33,16,230,330),(34,16,235,335),(35,16,240,340),(36,17,245,345),(37,17,250,350),(38,17,255,355),
	(39,18,260,360),(40,18,265,365);

-- Tags are the ones a served item carries (MovementChocolate.OrdersChecking, :1236-1254): H chocolate on a plate,
-- with strawberry T / kiwi K (HT, HK, HTK); C candy on a plate (CT, CK, CTK); J juice; N cotton candy.
-- The batter stages (W, QW, WX, QWX, Y, QY, YZ, QYZ, LH, LC, FH, FC) are never served. The first customer of
-- level 1 orders the chocolate: the chocolate demo ends when the frozen chocolate is put on a plate (tag H, :1019-1029).
-- The toppings alone (T, K, TK) are never ordered: OrdersChecking delivers only chocolate and candy plates, juice and
-- cotton candy. One row per customer, Level1..Level40 in order, ten a line.
CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
INSERT INTO Order_Management VALUES
	('H','HT','C','HK','HTK','CTK','CK,N','H,J','CT,N','HTK,J',
		'C,N','HK,J','CTK,N','HT,J','CK,N','H,J','CT,N','HTK,J','C,N','HK,J',
		'CTK,N','HT,J','CK,N','H,J','CT,N','HTK,J','C,N','HK,J','CTK,N','HT,J',
		'CK,N','H,J','CT,N','HTK,J','C,N','HK,J','CTK,N','HT,J','CK,N','H,J'),
	('J','H','HT','CK','N','CTK','HT','CK','H','CT',
		'HTK','C','HK','CTK','HT','CK','H','CT','HTK','C',
		'HK','CTK','HT','CK','H','CT','HTK','C','HK','CTK',
		'HT','CK','H','CT','HTK','C','HK','CTK','HT','CK'),
	('H,J','J','C,J','HK,J','HK,J','HK,N','CTK,J','HT,N','CK,J','H,N',
		'CT,J','HTK,N','C,J','HK,N','CTK,J','HT,N','CK,J','H,N','CT,J','HTK,N',
		'C,J','HK,N','CTK,J','HT,N','CK,J','H,N','CT,J','HTK,N','C,J','HK,N',
		'CTK,J','HT,N','CK,J','H,N','CT,J','HTK,N','C,J','HK,N','CTK,J','HT,N'),
	('H','HT,J','CT','CT,J','HT,J','C,N','HK,J','CTK,N','HT,J','CK,N',
		'H,J','CT,N','HTK,J','C,N','HK,J','CTK,N','HT,J','CK,N','H,J','CT,N',
		'HTK,J','C,N','HK,J','CTK,N','HT,J','CK,N','H,J','CT,N','HTK,J','C,N',
		'HK,J','CTK,N','HT,J','CK,N','H,J','CT,N','HTK,J','C,N','HK,J','CTK,N'),
	(NULL,'H','H,J','J','N','J','N','J','N','J',
		'N','J','N','J','N','J','N','J','N','J',
		'N','J','N','J','N','J','N','J','N','J',
		'N','J','N','J','N','J','N','J','N','J'),
	(NULL,NULL,'HT','C,J','CK,N','CT,J','HTK,N','C,J','HK,N','CTK,J',
		'HT,N','CK,J','H,N','CT,J','HTK,N','C,J','HK,N','CTK,J','HT,N','CK,J',
		'H,N','CT,J','HTK,N','C,J','HK,N','CTK,J','HT,N','CK,J','H,N','CT,J',
		'HTK,N','C,J','HK,N','CTK,J','HT,N','CK,J','H,N','CT,J','HTK,N','C,J'),
	(NULL,NULL,NULL,NULL,NULL,'H,N','CT,J','HTK,N','C,J','HK,N',
		'CTK,J','HT,N','CK,J','H,N','CT,J','HTK,N','C,J','HK,N','CTK,J','HT,N',
		'CK,J','H,N','CT,J','HTK,N','C,J','HK,N','CTK,J','HT,N','CK,J','H,N',
		'CT,J','HTK,N','C,J','HK,N','CTK,J','HT,N','CK,J','H,N','CT,J','HTK,N'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'HTK','C',
		'HK','CTK','HT','CK','H','CT','HTK','C','HK','CTK',
		'HT','CK','H','CT','HTK','C','HK','CTK','HT','CK',
		'H','CT','HTK','C','HK','CTK','HT','CK','H','CT'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,'HK,J','CTK,N','HT,J','CK,N','H,J','CT,N','HTK,J','C,N','HK,J',
		'CTK,N','HT,J','CK,N','H,J','CT,N','HTK,J','C,N','HK,J','CTK,N','HT,J',
		'CK,N','H,J','CT,N','HTK,J','C,N','HK,J','CTK,N','HT,J','CK,N','H,J'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,'J','N','J','N','J','N',
		'J','N','J','N','J','N','J','N','J','N',
		'J','N','J','N','J','N','J','N','J','N'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,'H','CT','HTK',
		'C','HK','CTK','HT','CK','H','CT','HTK','C','HK',
		'CTK','HT','CK','H','CT','HTK','C','HK','CTK','HT'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		'HTK,J','C,N','HK,J','CTK,N','HT,J','CK,N','H,J','CT,N','HTK,J','C,N',
		'HK,J','CTK,N','HT,J','CK,N','H,J','CT,N','HTK,J','C,N','HK,J','CTK,N'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,'HK,J','CTK,N','HT,J','CK,N','H,J','CT,N','HTK,J',
		'C,N','HK,J','CTK,N','HT,J','CK,N','H,J','CT,N','HTK,J','C,N','HK,J'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,'HT','CK','H','CT',
		'HTK','C','HK','CTK','HT','CK','H','CT','HTK','C'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'J',
		'N','J','N','J','N','J','N','J','N','J'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,'HTK,J','C,N','HK,J','CTK,N','HT,J','CK,N','H,J','CT,N'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,'HK','CTK','HT','CK','H'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
		NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'HT,N','CK,J');

-- Item_Id = product tag; Item1..Item4 = the current item ids in tag-letter order (their concatenation is the bubble
-- sprite, as DBChocolate's getXImage() builds it: H = choco powder, C = colors, T = strawberry, K = kiwi).
-- DBChocolate reads Item1..Item3 only; Item4 is there for the Kitchen's replace() over Item1..Item4.
CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
	Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES
	('H','H0','','',''),
	('HT','H0','T0','',''),
	('HK','H0','K0','',''),
	('HTK','H0','T0','K0',''),
	('C','C0','','',''),
	('CT','C0','T0','',''),
	('CK','C0','K0','',''),
	('CTK','C0','T0','K0',''),
	('J','J0','','',''),
	('N','N0','','','');

-- Every id that DBChocolate, Kitchen_Upgrade and GameOverUpdate read, X0..X3. Pans, freezer and machines:
-- Preparation_Time (s) and Portion_At_Once (chocolate and candy pans <= 3: ItemPlacingChocolate.cs:49-50; freezer <= 3:
-- Fridge.cs:127; cotton candy <= 3: PopCornMachine.cs:270; juice <= 3; table top <= 6 plates: ItemPlacingChocolate.cs:48).
-- Ingredients: Price (a chocolate pays butter + sugar + choco powder, a candy gelatin + sugar + colors,
-- DBChocolate.cs:532-537), and Unlock_Level for the ones DBChocolate unlocks (G0, C0, T0, K0, N0, DBChocolate.cs:12).
-- The freezer sprite is always "FR0" (DBChocolate.cs:380, 447), whatever the Freezer column holds.
CREATE TABLE Items_Table (Ingredient_Id TEXT NOT NULL, Price INTEGER NOT NULL DEFAULT 0, Preparation_Time INTEGER NOT NULL DEFAULT 0,
	Portion_At_Once INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1,
	Coins_For_Upgrade INTEGER NOT NULL DEFAULT 0, Diamonds_For_Upgrade INTEGER NOT NULL DEFAULT 0,
	Image_Name TEXT NOT NULL DEFAULT '');
INSERT INTO Items_Table VALUES
	('J0',10,0,0,1,200,0,'J0'),
	('J1',12,0,0,1,400,0,'J1'),
	('J2',14,0,0,1,800,5,'J2'),
	('J3',16,0,0,1,0,0,'J3'),
	('JM0',0,5,1,1,200,0,'JM0'),
	('JM1',0,4,2,1,400,0,'JM1'),
	('JM2',0,3,3,1,800,5,'JM2'),
	('JM3',0,3,3,1,0,0,'JM3'),
	('B0',5,0,0,1,200,0,'B0'),
	('B1',7,0,0,1,400,0,'B1'),
	('B2',9,0,0,1,800,5,'B2'),
	('B3',11,0,0,1,0,0,'B3'),
	('S0',3,0,0,1,200,0,'S0'),
	('S1',5,0,0,1,400,0,'S1'),
	('S2',7,0,0,1,800,5,'S2'),
	('S3',9,0,0,1,0,0,'S3'),
	('H0',4,0,0,1,200,0,'H0'),
	('H1',6,0,0,1,400,0,'H1'),
	('H2',8,0,0,1,800,5,'H2'),
	('H3',10,0,0,1,0,0,'H3'),
	('HP0',0,6,1,1,200,0,'HP0'),
	('HP1',0,5,2,1,400,0,'HP1'),
	('HP2',0,4,3,1,800,5,'HP2'),
	('HP3',0,3,3,1,0,0,'HP3'),
	('FR0',0,5,1,1,200,0,'FR0'),
	('FR1',0,4,2,1,400,0,'FR1'),
	('FR2',0,3,3,1,800,5,'FR2'),
	('FR3',0,2,3,1,0,0,'FR3'),
	('TT0',0,0,2,1,200,0,'TT0'),
	('TT1',0,0,3,1,400,0,'TT1'),
	('TT2',0,0,4,1,800,5,'TT2'),
	('TT3',0,0,6,1,0,0,'TT3'),
	('T0',4,0,0,2,200,0,'T0'),
	('T1',6,0,0,2,400,0,'T1'),
	('T2',8,0,0,2,800,5,'T2'),
	('T3',10,0,0,2,0,0,'T3'),
	('G0',5,0,0,3,200,0,'G0'),
	('G1',7,0,0,3,400,0,'G1'),
	('G2',9,0,0,3,800,5,'G2'),
	('G3',11,0,0,3,0,0,'G3'),
	('C0',4,0,0,3,200,0,'C0'),
	('C1',6,0,0,3,400,0,'C1'),
	('C2',8,0,0,3,800,5,'C2'),
	('C3',10,0,0,3,0,0,'C3'),
	('CP0',0,6,1,3,200,0,'CP0'),
	('CP1',0,5,2,3,400,0,'CP1'),
	('CP2',0,4,3,3,800,5,'CP2'),
	('CP3',0,3,3,3,0,0,'CP3'),
	('K0',5,0,0,4,200,0,'K0'),
	('K1',7,0,0,4,400,0,'K1'),
	('K2',9,0,0,4,800,5,'K2'),
	('K3',11,0,0,4,0,0,'K3'),
	('N0',10,0,0,5,200,0,'N0'),
	('N1',12,0,0,5,400,0,'N1'),
	('N2',14,0,0,5,800,5,'N2'),
	('N3',16,0,0,5,0,0,'N3'),
	('NM0',0,6,1,5,200,0,'NM0'),
	('NM1',0,5,2,5,400,0,'NM1'),
	('NM2',0,4,3,5,800,5,'NM2'),
	('NM3',0,3,3,5,0,0,'NM3');

-- The Kitchen list (Kitchen_Upgrade.cs:900-946): Number = row position = childNum, Item = the Current_Items_Table
-- column, FullName as the purchase code compares it. Item is COLLATE NOCASE so that DBChocolate's
-- Item='juiceMachine' (DBChocolate.cs:206) finds the JuiceMachine row as well.
CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
	Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
	(0,'Juice','Juice','J0',0,1),
	(1,'JuiceMachine','Juice Machine','JM0',0,1),
	(2,'Butter','Butter','B0',0,1),
	(3,'Sugar','Sugar','S0',0,1),
	(4,'ChocoPowder','Choco Powder','H0',0,1),
	(5,'ChocolatePan','Chocolate Pan','HP0',0,1),
	(6,'Freezer','Freezer','FR0',0,1),
	(7,'TableTop','Table Top','TT0',0,1),
	(8,'Strawberry','Strawberry','T0',0,2),
	(9,'Gelatin','Gelatin','G0',0,3),
	(10,'Colors','Colors','C0',0,3),
	(11,'CandyPan','Candy Pan','CP0',0,3),
	(12,'Kiwi','Kiwi','K0',0,4),
	(13,'CottonCandy','Cotton Candy','N0',0,5),
	(14,'CottonCandyMachine','Cotton Candy Machine','NM0',0,5);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

-- The achievements panel reads ids '1'..'10' (New_Achievement_Script.cs:53-59); Item_Name is a served tag.
CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
	Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
	Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
	('1','H',0,'10','0','50','Serve 10 Chocolates','10 Chocolates served'),
	('2','J',0,'10','0','50','Serve 10 Juices','10 Juices served'),
	('3','HT',0,'15','0','75','Serve 15 Chocolates with Strawberry','15 Chocolates with Strawberry served'),
	('4','C',0,'15','0','75','Serve 15 Candies','15 Candies served'),
	('5','CT',0,'20','0','100','Serve 20 Candies with Strawberry','20 Candies with Strawberry served'),
	('6','HK',0,'20','0','100','Serve 20 Chocolates with Kiwi','20 Chocolates with Kiwi served'),
	('7','N',0,'20','0','100','Serve 20 Cotton Candies','20 Cotton Candies served'),
	('8','HTK',0,'25','0','125','Serve 25 Chocolates with Strawberry and Kiwi','25 Chocolates with Strawberry and Kiwi served'),
	('9','CK',0,'25','0','125','Serve 25 Candies with Kiwi','25 Candies with Kiwi served'),
	('10','CTK',0,'30','0','150','Serve 30 Candies with Strawberry and Kiwi','30 Candies with Strawberry and Kiwi served');
