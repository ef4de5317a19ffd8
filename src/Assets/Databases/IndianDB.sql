-- IndianDB: the Indian restaurant (StateSelected 6, scene 7), read by DBIndian, Kitchen_Upgrade, GameOverUpdate,
-- DatabaseUI and MainGameController. Levels 1-3 are playable: 1 dosa with chutney and coffee, 2 adds sambar,
-- 3 adds poori. The unlock levels are guesses: curry 4, masala 5 (the dosa demo of ItemPlacingIndian runs at level 5
-- and has the player add masala), egg 7, onion 9, idly 11.
-- Levels 4-40: 5 + level/3 customers, a target of 11 coins a customer + 2 a level past 3, 10 s more a level. Each
-- level first orders the dishes whose last item unlocks there (curry 4: PU, PHU; masala 5; egg 7; onion 9; idly 11),
-- then the served dishes unlocked by then in turn; every third customer adds a coffee. The idly machine makes the
-- whole idly plate (PopCornMachine shows getIdly(), idly + chutney + sambar), so idly orders are 'IHS'.
-- A plain dosa (D, DM, DE, DO) or poori (P) is never delivered (MovementIndian.OrdersChecking only serves DH, DS, DHS,
-- their masala/egg/onion forms, PH, PU, PHU, C and the idly tags), so every dosa order carries chutney or sambar.
-- DBIndian's migrations run on this data as it is: Upgrade_Table has the Item 'DosaBatter' (the repair
-- replace(Item,'Dosa','DosaBatter') never matches a row), and no order holds 'IH' or 'IS' (they become 'IHS').
CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order (DBIndian.setItemsFromDatabase): the Kitchen order, then Level.
CREATE TABLE Current_Items_Table (CoffeeMachine TEXT NOT NULL, Coffee TEXT NOT NULL, DosaPan TEXT NOT NULL, DosaBatter TEXT NOT NULL,
	TableTop TEXT NOT NULL, Chutney TEXT NOT NULL, Sambar TEXT NOT NULL, PooriPan TEXT NOT NULL, Poori TEXT NOT NULL, Curry TEXT NOT NULL,
	Masala TEXT NOT NULL, Egg TEXT NOT NULL, Onion TEXT NOT NULL, IdlyMachine TEXT NOT NULL, Idly TEXT NOT NULL, Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('CM0','C0','DP0','D0','TT0','H0','S0','PP0','P0','U0','M0','E0','O0','IM0','I0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,4,35,120),(2,5,50,130),(3,6,65,150),
	(4,6,68,160),(5,6,70,170),(6,7,83,180),(7,7,85,190),(8,7,87,200),(9,8,100,210),(10,8,102,220),(11,8,104,230),
	(12,9,117,240),(13,9,119,250),(14,9,121,260),(15,10,134,270),(16,10,136,280),(17,10,138,290),(18,11,151,300),(19,11,153,310),
	(20,11,155,320),(21,12,168,330),(22,12,170,340),(23,12,172,350),(24,13,185,360),(25,13,187,370),(26,13,189,380),(27,14,202,390),
	(28,14,204,400),(29,14,206,410),(30,15,219,420),(31,15,221,430),(32,15,223,440),(33,16,236,450),(34,16,238,460),(35,16,240,470),
	(36,17,253,480),(37,17,255,490),(38,17,257,500),(39,18,270,510),(40,18,272,520);

CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
INSERT INTO Order_Management VALUES
	('DH','DS','PH','PU','DHM','DSM','DHE','DSE','DHO','DSO','IHS','DS','PU','DSM','DSE','DSO','DH','DHS','PHU','DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS','DS','PU','DSM','DSE','DSO','DH','DHS','PHU','DHSM','DHSE','DHSO','C'),
	('C','DH,C','DHS','PHU','DSM','DHSM','DSE','DHSE','DSO','DHSO','IHS','DHS','PHU','DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS','DS','PU','DSM','DSE','DSO','DH','DHS','PHU','DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS','DS'),
	('DH,C','DHS','PH,C','PU,C','DHSM,C','DH,C','DHSE,C','DH,C','DHSO,C','DH,C','DH,C','PH,C','DHM,C','DHE,C','DHO,C','IHS,C','DS,C','PU,C','DSM,C','DSE,C','DSO,C','DH,C','DHS,C','PHU,C','DHSM,C','DHSE,C','DHSO,C','C','PH,C','DHM,C','DHE,C','DHO,C','IHS,C','DS,C','PU,C','DSM,C','DSE,C','DSO,C','DH,C','DHS,C'),
	('DH','C','DS','PHU','PU','C','DSM','C','DSE','C','C','PU','DSM','DSE','DSO','DH','DHS','PHU','DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS','DS','PU','DSM','DSE','DSO','DH','DHS','PHU','DHSM','DHSE','DHSO','C','PH'),
	(NULL,'DS,C','C','DH','PHU','DS','DHSM','DS','DHSE','DS','DS','PHU','DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS','DS','PU','DSM','DSE','DSO','DH','DHS','PHU','DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS','DS','PU'),
	(NULL,NULL,'DH,PH','C','DHM,C','DHS,C','DHE,C','DHS,C','DHO,C','DHS,C','DHS,C','DHM,C','DHE,C','DHO,C','IHS,C','DS,C','PU,C','DSM,C','DSE,C','DSO,C','DH,C','DHS,C','PHU,C','DHSM,C','DHSE,C','DHSO,C','C','PH,C','DHM,C','DHE,C','DHO,C','IHS,C','DS,C','PU,C','DSM,C','DSE,C','DSO,C','DH,C','DHS,C','PHU,C'),
	(NULL,NULL,NULL,NULL,NULL,'PH','DSE','PH','DSO','PH','PH','DSM','DSE','DSO','DH','DHS','PHU','DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS','DS','PU','DSM','DSE','DSO','DH','DHS','PHU','DHSM','DHSE','DHSO','C','PH','DHM'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'DHSO','PU','PU','DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS','DS','PU','DSM','DSE','DSO','DH','DHS','PHU','DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS','DS','PU','DSM'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'DHE,C','DHO,C','IHS,C','DS,C','PU,C','DSM,C','DSE,C','DSO,C','DH,C','DHS,C','PHU,C','DHSM,C','DHSE,C','DHSO,C','C','PH,C','DHM,C','DHE,C','DHO,C','IHS,C','DS,C','PU,C','DSM,C','DSE,C','DSO,C','DH,C','DHS,C','PHU,C','DHSM,C'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'DHS','PHU','DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS','DS','PU','DSM','DSE','DSO','DH','DHS','PHU','DHSM','DHSE','DHSO','C','PH','DHM','DHE'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'DHO','IHS','DS','PU','DSM','DSE','DSO','DH','DHS','PHU','DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS','DS','PU','DSM','DSE'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'PHU,C','DHSM,C','DHSE,C','DHSO,C','C','PH,C','DHM,C','DHE,C','DHO,C','IHS,C','DS,C','PU,C','DSM,C','DSE,C','DSO,C','DH,C','DHS,C','PHU,C','DHSM,C','DHSE,C'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'IHS','DS','PU','DSM','DSE','DSO','DH','DHS','PHU','DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'DHSM','DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS','DS','PU','DSM','DSE','DSO'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'DS,C','PU,C','DSM,C','DSE,C','DSO,C','DH,C','DHS,C','PHU,C','DHSM,C','DHSE,C','DHSO,C'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'DHSE','DHSO','C','PH','DHM','DHE','DHO','IHS'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'PU','DSM','DSE','DSO','DH'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'DHSO,C','C');

-- Item_Id = product tag; Item1..Item4 = the current item ids in tag-letter order (their concatenation is the bubble sprite).
-- The dosa is the plain 'D', not the batter id: DBIndian names every dosa sprite "D" + the toppings' ids (_dosaBatter = "D",
-- getDHImage() = "D" + chutney ...), so the bubbles use the same names (guess) and a batter upgrade leaves them alone.
CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
	Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES
	('D','D','','',''),
	('DH','D','H0','',''),
	('DS','D','S0','',''),
	('DHS','D','H0','S0',''),
	('DM','D','M0','',''),
	('DE','D','E0','',''),
	('DO','D','O0','',''),
	('DHM','D','H0','M0',''),
	('DHE','D','H0','E0',''),
	('DHO','D','H0','O0',''),
	('DSM','D','S0','M0',''),
	('DSE','D','S0','E0',''),
	('DSO','D','S0','O0',''),
	('DHSM','D','H0','S0','M0'),
	('DHSE','D','H0','S0','E0'),
	('DHSO','D','H0','S0','O0'),
	('P','P0','','',''),
	('PH','P0','H0','',''),
	('PU','P0','U0','',''),
	('PHU','P0','H0','U0',''),
	('H','H0','','',''),
	('S','S0','','',''),
	('U','U0','','',''),
	('M','M0','','',''),
	('E','E0','','',''),
	('O','O0','','',''),
	('HS','H0','S0','',''),
	('HU','H0','U0','',''),
	('I','I0','','',''),
	('IH','I0','H0','',''),
	('IS','I0','S0','',''),
	('IHS','I0','H0','S0',''),
	('C','C0','','','');

-- Every id that DBIndian, Kitchen_Upgrade and GameOverUpdate read, X0..X3. Pans and machines: Preparation_Time (s) and
-- Portion_At_Once (dosa and poori pans <= 3 slots, table top <= 6 plates, coffee cups <= 3, idly <= 3); ingredients: Price.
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
	('DP0',0,8,2,1,200,0,'DP0'),
	('DP1',0,7,2,1,500,2,'DP1'),
	('DP2',0,6,3,1,1000,5,'DP2'),
	('DP3',0,5,3,1,0,0,'DP3'),
	('D0',10,0,0,1,200,0,'D0'),
	('D1',12,0,0,1,500,2,'D1'),
	('D2',14,0,0,1,1000,5,'D2'),
	('D3',16,0,0,1,0,0,'D3'),
	('TT0',0,0,2,1,200,0,'TT0'),
	('TT1',0,0,3,1,500,2,'TT1'),
	('TT2',0,0,4,1,1000,5,'TT2'),
	('TT3',0,0,6,1,0,0,'TT3'),
	('H0',3,0,0,1,200,0,'H0'),
	('H1',4,0,0,1,500,2,'H1'),
	('H2',5,0,0,1,1000,5,'H2'),
	('H3',6,0,0,1,0,0,'H3'),
	('S0',3,0,0,2,200,0,'S0'),
	('S1',4,0,0,2,500,2,'S1'),
	('S2',5,0,0,2,1000,5,'S2'),
	('S3',6,0,0,2,0,0,'S3'),
	('PP0',0,8,2,3,200,0,'PP0'),
	('PP1',0,7,2,3,500,2,'PP1'),
	('PP2',0,6,3,3,1000,5,'PP2'),
	('PP3',0,5,3,3,0,0,'PP3'),
	('P0',10,0,0,3,200,0,'P0'),
	('P1',12,0,0,3,500,2,'P1'),
	('P2',14,0,0,3,1000,5,'P2'),
	('P3',16,0,0,3,0,0,'P3'),
	('U0',4,0,0,4,200,0,'U0'),
	('U1',5,0,0,4,500,2,'U1'),
	('U2',6,0,0,4,1000,5,'U2'),
	('U3',7,0,0,4,0,0,'U3'),
	('M0',4,0,0,5,200,0,'M0'),
	('M1',5,0,0,5,500,2,'M1'),
	('M2',6,0,0,5,1000,5,'M2'),
	('M3',7,0,0,5,0,0,'M3'),
	('E0',5,0,0,7,200,0,'E0'),
	('E1',6,0,0,7,500,2,'E1'),
	('E2',7,0,0,7,1000,5,'E2'),
	('E3',8,0,0,7,0,0,'E3'),
	('O0',3,0,0,9,200,0,'O0'),
	('O1',4,0,0,9,500,2,'O1'),
	('O2',5,0,0,9,1000,5,'O2'),
	('O3',6,0,0,9,0,0,'O3'),
	('IM0',0,10,1,11,200,0,'IM0'),
	('IM1',0,9,2,11,500,2,'IM1'),
	('IM2',0,8,3,11,1000,5,'IM2'),
	('IM3',0,6,3,11,0,0,'IM3'),
	('I0',12,0,0,11,200,0,'I0'),
	('I1',14,0,0,11,500,2,'I1'),
	('I2',16,0,0,11,1000,5,'I2'),
	('I3',18,0,0,11,0,0,'I3');

-- The Kitchen list (Kitchen_Upgrade.cs:756-802): Number = row position, Item = the Current_Items_Table column,
-- FullName as the purchase code compares it.
CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
	Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
	(0,'CoffeeMachine','Coffee Machine','CM0',0,1),
	(1,'Coffee','Coffee','C0',0,1),
	(2,'DosaPan','Dosa Pan','DP0',0,1),
	(3,'DosaBatter','Dosa Batter','D0',0,1),
	(4,'TableTop','Table Top','TT0',0,1),
	(5,'Chutney','Chutney','H0',0,1),
	(6,'Sambar','Sambar','S0',0,2),
	(7,'PooriPan','Poori Pan','PP0',0,3),
	(8,'Poori','Poori Dough','P0',0,3),
	(9,'Curry','Curry','U0',0,4),
	(10,'Masala','Potato Masala','M0',0,5),
	(11,'Egg','Egg','E0',0,7),
	(12,'Onion','Onion','O0',0,9),
	(13,'IdlyMachine','Idly Machine','IM0',0,11),
	(14,'Idly','Idly','I0',0,11);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

-- The achievements panel reads ids '1'..'10' (New_Achievement_Script.cs:53-59); Item_Name is a served tag.
CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
	Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
	Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
	('1','DH',0,'10','0','50','Serve 10 Dosas with Chutney','10 Dosas with Chutney served'),
	('2','C',0,'10','0','50','Serve 10 Coffees','10 Coffees served'),
	('3','DS',0,'15','0','75','Serve 15 Dosas with Sambar','15 Dosas with Sambar served'),
	('4','DHS',0,'15','0','75','Serve 15 Dosas with Chutney and Sambar','15 Dosas with Chutney and Sambar served'),
	('5','PH',0,'20','0','100','Serve 20 Pooris with Chutney','20 Pooris with Chutney served'),
	('6','PU',0,'20','0','100','Serve 20 Pooris with Curry','20 Pooris with Curry served'),
	('7','DHSM',0,'20','0','100','Serve 20 Masala Dosas','20 Masala Dosas served'),
	('8','DHSE',0,'25','0','125','Serve 25 Egg Dosas','25 Egg Dosas served'),
	('9','DHSO',0,'25','0','125','Serve 25 Onion Dosas','25 Onion Dosas served'),
	('10','IHS',0,'30','0','150','Serve 30 Idlies','30 Idlies served');
