CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

CREATE TABLE Current_Items_Table (CoffeeMachine TEXT NOT NULL, Coffee TEXT NOT NULL, PinkCream TEXT NOT NULL, GlassCupTableTop TEXT NOT NULL,
	Fruits TEXT NOT NULL, HotChocolateMachine TEXT NOT NULL, GreenCream TEXT NOT NULL, PaperCupTableTop TEXT NOT NULL,
	ConeMachine TEXT NOT NULL, Cone TEXT NOT NULL, Sprinkles TEXT NOT NULL, Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('JM0','J0','P0','GT0','F0','H0','G0','PT0','CM0','C0','S0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,5,40,150),(2,5,50,150),(3,6,70,170);

CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
INSERT INTO Order_Management (Level1, Level2, Level3) VALUES
	('P','GS','PH'),
	('G','P','GS'),
	('P,J','G,J','PFH'),
	('G','GS','P,J'),
	('J','P,J','G'),
	(NULL,NULL,'PH,J');

CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
	Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES
	('J','J0','','',''),
	('P','P0','','',''),
	('PH','P0','H0','',''),
	('PFH','P0','F0','H0',''),
	('PSH','P0','S0','H0',''),
	('PFSH','P0','F0','S0','H0'),
	('G','G0','','',''),
	('GS','G0','S0','',''),
	('WC','C00','','',''),
	('XC','C01','','',''),
	('YC','C02','','','');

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
	('P0',10,0,0,1,200,0,'P0'),
	('P1',12,0,0,1,500,2,'P1'),
	('P2',14,0,0,1,1000,5,'P2'),
	('P3',16,0,0,1,0,0,'P3'),
	('GT0',0,0,1,1,200,0,'GT0'),
	('GT1',0,0,2,1,500,2,'GT1'),
	('GT2',0,0,2,1,1000,5,'GT2'),
	('GT3',0,0,2,1,0,0,'GT3'),
	('F0',4,0,0,3,200,0,'F0'),
	('F1',5,0,0,3,500,2,'F1'),
	('F2',6,0,0,3,1000,5,'F2'),
	('F3',7,0,0,3,0,0,'F3'),
	('H0',6,8,1,3,200,0,'H0'),
	('H1',8,7,1,3,500,2,'H1'),
	('H2',10,6,1,3,1000,5,'H2'),
	('H3',12,5,1,3,0,0,'H3'),
	('G0',10,0,0,1,200,0,'G0'),
	('G1',12,0,0,1,500,2,'G1'),
	('G2',14,0,0,1,1000,5,'G2'),
	('G3',16,0,0,1,0,0,'G3'),
	('PT0',0,0,1,1,200,0,'PT0'),
	('PT1',0,0,2,1,500,2,'PT1'),
	('PT2',0,0,2,1,1000,5,'PT2'),
	('PT3',0,0,2,1,0,0,'PT3'),
	('CM0',0,10,1,4,200,0,'CM0'),
	('CM1',0,9,2,4,500,2,'CM1'),
	('CM2',0,8,3,4,1000,5,'CM2'),
	('CM3',0,6,3,4,0,0,'CM3'),
	('C0',4,0,3,4,200,0,'C0'),
	('C1',5,0,3,4,500,2,'C1'),
	('C2',6,0,3,4,1000,5,'C2'),
	('C3',7,0,3,4,0,0,'C3'),
	('C00',8,0,0,4,0,0,'C00'),
	('C01',9,0,0,4,0,0,'C01'),
	('C02',10,0,0,4,0,0,'C02'),
	('C10',9,0,0,4,0,0,'C10'),
	('C11',10,0,0,4,0,0,'C11'),
	('C12',11,0,0,4,0,0,'C12'),
	('C20',10,0,0,4,0,0,'C20'),
	('C21',11,0,0,4,0,0,'C21'),
	('C22',12,0,0,4,0,0,'C22'),
	('C30',11,0,0,4,0,0,'C30'),
	('C31',12,0,0,4,0,0,'C31'),
	('C32',13,0,0,4,0,0,'C32'),
	('S0',4,0,0,2,200,0,'S0'),
	('S1',5,0,0,2,500,2,'S1'),
	('S2',6,0,0,2,1000,5,'S2'),
	('S3',7,0,0,2,0,0,'S3');

CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
	Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
	(0,'CoffeeMachine','Coffee Machine','JM0',0,1),
	(1,'Coffee','Coffee','J0',0,1),
	(2,'PinkCream','Strawberry Cream','P0',0,1),
	(3,'GlassCupTableTop','Glass Cup Table Top','GT0',0,1),
	(4,'Fruits','Fruits','F0',0,3),
	(5,'HotChocolateMachine','Hot Chocolate Machine','H0',0,3),
	(6,'GreenCream','Pista Cream','G0',0,1),
	(7,'PaperCupTableTop','Paper Cup Table Top','PT0',0,1),
	(8,'ConeMachine','Cone Machine','CM0',0,4),
	(9,'Cone','Cone','C0',0,4),
	(10,'Sprinkles','Sprinkles','S0',0,2);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
	Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
	Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
	('1','P',0,'10','0','50','Serve 10 Strawberry Cream','10 Strawberry Cream served'),
	('2','G',0,'10','0','50','Serve 10 Pista Cream','10 Pista Cream served'),
	('3','J',0,'10','0','50','Serve 10 Coffee','10 Coffee served'),
	('4','GS',0,'15','0','75','Serve 15 Pista Cream with Sprinkles','15 Pista Cream with Sprinkles served'),
	('5','PH',0,'15','0','75','Serve 15 Strawberry Cream with Hot Chocolate','15 Strawberry Cream with Hot Chocolate served'),
	('6','PFH',0,'20','0','100','Serve 20 Strawberry Cream with Fruits and Hot Chocolate','20 Strawberry Cream with Fruits and Hot Chocolate served'),
	('7','PSH',0,'20','0','100','Serve 20 Strawberry Cream with Sprinkles and Hot Chocolate','20 Strawberry Cream with Sprinkles and Hot Chocolate served'),
	('8','WC',0,'20','0','100','Serve 20 Vanilla Cones','20 Vanilla Cones served'),
	('9','XC',0,'25','0','125','Serve 25 Strawberry Cones','25 Strawberry Cones served'),
	('10','YC',0,'25','0','125','Serve 25 Pista Cones','25 Pista Cones served');
