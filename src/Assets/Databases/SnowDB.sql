CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

CREATE TABLE Current_Items_Table (TeaMachine TEXT NOT NULL, Tea TEXT NOT NULL, Meat TEXT NOT NULL, MeatGrill TEXT NOT NULL, TableTop TEXT NOT NULL,
	Leaf TEXT NOT NULL, Tomato TEXT NOT NULL, Soup TEXT NOT NULL, SoupVessel TEXT NOT NULL, Lemon TEXT NOT NULL, Sweater TEXT NOT NULL,
	SewingMachine TEXT NOT NULL, Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('JM0','J0','M0','MG0','TT0','L0','T0','S0','SV0','N0','W0','SM0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,4,30,120),(2,5,45,130),(3,6,70,150);

CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
INSERT INTO Order_Management (Level1, Level2, Level3) VALUES
	('M','ML','S'),
	('J','J','ML'),
	('M,J','M,J','ML,S'),
	('M','ML,J','J,S'),
	(NULL,'M','M,J'),
	(NULL,NULL,'ML,J,S');

CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
	Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES
	('M','M0','','',''),
	('ML','M0','L0','',''),
	('MT','M0','T0','',''),
	('MN','M0','N0','',''),
	('MLT','M0','L0','T0',''),
	('MLN','M0','L0','N0',''),
	('MTN','M0','T0','N0',''),
	('MLTN','M0','L0','T0','N0'),
	('J','J0','','',''),
	('S','S0','SV0','',''),
	('W','W0','','','');

CREATE TABLE Items_Table (Ingredient_Id TEXT NOT NULL, Price INTEGER NOT NULL DEFAULT 0, Preparation_Time INTEGER NOT NULL DEFAULT 0,
	Portion_At_Once INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1,
	Coins_For_Upgrade INTEGER NOT NULL DEFAULT 0, Diamonds_For_Upgrade INTEGER NOT NULL DEFAULT 0,
	Image_Name TEXT NOT NULL DEFAULT '');
INSERT INTO Items_Table VALUES
	('JM0',0,8,1,1,200,0,'JM0'),
	('JM1',0,7,2,1,500,2,'JM1'),
	('JM2',0,6,3,1,1000,5,'JM2'),
	('JM3',0,5,3,1,0,0,'JM3'),
	('J0',6,0,0,1,200,0,'J0'),
	('J1',8,0,0,1,500,2,'J1'),
	('J2',10,0,0,1,1000,5,'J2'),
	('J3',12,0,0,1,0,0,'J3'),
	('M0',10,0,0,1,200,0,'M0'),
	('M1',12,0,0,1,500,2,'M1'),
	('M2',14,0,0,1,1000,5,'M2'),
	('M3',16,0,0,1,0,0,'M3'),
	('MG0',0,10,2,1,200,0,'MG0'),
	('MG1',0,9,2,1,500,2,'MG1'),
	('MG2',0,8,3,1,1000,5,'MG2'),
	('MG3',0,6,3,1,0,0,'MG3'),
	('TT0',0,0,2,1,200,0,'TT0'),
	('TT1',0,0,3,1,500,2,'TT1'),
	('TT2',0,0,4,1,1000,5,'TT2'),
	('TT3',0,0,4,1,0,0,'TT3'),
	('L0',3,0,0,2,200,0,'L0'),
	('L1',4,0,0,2,500,2,'L1'),
	('L2',5,0,0,2,1000,5,'L2'),
	('L3',6,0,0,2,0,0,'L3'),
	('T0',3,0,0,5,200,0,'T0'),
	('T1',4,0,0,5,500,2,'T1'),
	('T2',5,0,0,5,1000,5,'T2'),
	('T3',6,0,0,5,0,0,'T3'),
	('S0',8,0,0,3,200,0,'S0'),
	('S1',10,0,0,3,500,2,'S1'),
	('S2',12,0,0,3,1000,5,'S2'),
	('S3',14,0,0,3,0,0,'S3'),
	('SV0',0,10,1,3,200,0,'SV0'),
	('SV1',0,9,2,3,500,2,'SV1'),
	('SV2',0,8,3,3,1000,5,'SV2'),
	('SV3',0,6,3,3,0,0,'SV3'),
	('N0',3,0,0,8,200,0,'N0'),
	('N1',4,0,0,8,500,2,'N1'),
	('N2',5,0,0,8,1000,5,'N2'),
	('N3',6,0,0,8,0,0,'N3'),
	('W0',15,0,0,10,200,0,'W0'),
	('W1',18,0,0,10,500,2,'W1'),
	('W2',21,0,0,10,1000,5,'W2'),
	('W3',24,0,0,10,0,0,'W3'),
	('SM0',0,12,1,10,200,0,'SM0'),
	('SM1',0,10,2,10,500,2,'SM1'),
	('SM2',0,8,3,10,1000,5,'SM2'),
	('SM3',0,6,3,10,0,0,'SM3');

CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
	Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
	(0,'TeaMachine','Tea Machine','JM0',0,1),
	(1,'Tea','Tea','J0',0,1),
	(2,'Meat','Meat','M0',0,1),
	(3,'MeatGrill','Meat Grill','MG0',0,1),
	(4,'TableTop','Table Top','TT0',0,1),
	(5,'Leaf','Leaf','L0',0,2),
	(6,'Tomato','Tomato','T0',0,5),
	(7,'Soup','Soup Bowl','S0',0,3),
	(8,'SoupVessel','Soup Vessel','SV0',0,3),
	(9,'Lemon','Lemon','N0',0,8),
	(10,'Sweater','Sweater','W0',0,10),
	(11,'SewingMachine','Sewing Machine','SM0',0,10);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
	Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
	Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
	('1','M',0,'10','0','50','Serve 10 Meat','10 Meat served'),
	('2','J',0,'10','0','50','Serve 10 Tea','10 Tea served'),
	('3','ML',0,'15','0','75','Serve 15 Meat with Leaf','15 Meat with Leaf served'),
	('4','S',0,'15','0','75','Serve 15 Soup','15 Soup served'),
	('5','MT',0,'20','0','100','Serve 20 Meat with Tomato','20 Meat with Tomato served'),
	('6','MN',0,'20','0','100','Serve 20 Meat with Lemon','20 Meat with Lemon served'),
	('7','W',0,'20','0','100','Serve 20 Sweater','20 Sweater served'),
	('8','MLT',0,'25','0','125','Serve 25 Meat with Leaf and Tomato','25 Meat with Leaf and Tomato served'),
	('9','MLN',0,'25','0','125','Serve 25 Meat with Leaf and Lemon','25 Meat with Leaf and Lemon served'),
	('10','MLTN',0,'30','0','150','Serve 30 Meat with Leaf, Tomato and Lemon','30 Meat with Leaf, Tomato and Lemon served');
