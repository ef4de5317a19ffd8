-- PizzaDB: the Pizza restaurant (StateSelected 5, scene 6), read by DBPizza, Kitchen_Upgrade, GameOverUpdate,
-- DatabaseUI and MainGameController. Levels 1-3 are playable: 1 pizza with chocolate cheese (the pizza demo) and cola,
-- 2 adds strawberry, 3 adds olives. The other toppings unlock in DBPizza.unlock order (guess): yellow cheese 4,
-- mushroom 5, white cheese 6, pepperoni 7, French fries 8.
-- A customer orders the roasted pizza: MovementPizza.RoastedPizzaGenerating tags it tag+"R" ("BHR"), and only pizzas
-- with chocolate (H), yellow (Y) or white (W) cheese go on the grill. Cola is "C", French fries "F".
CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order (DBPizza.setItemsFromDatabase): the Kitchen order, then Level.
CREATE TABLE Current_Items_Table (ColaDispenser TEXT NOT NULL, Cola TEXT NOT NULL, PizzaGrill TEXT NOT NULL, PizzaBase TEXT NOT NULL,
	PizzaTableTop TEXT NOT NULL, ChocolateCheese TEXT NOT NULL, Strawberry TEXT NOT NULL, Olives TEXT NOT NULL, YellowCheese TEXT NOT NULL,
	Mushroom TEXT NOT NULL, WhiteCheese TEXT NOT NULL, Pepperoni TEXT NOT NULL, FrenchFryer TEXT NOT NULL, FrenchFries TEXT NOT NULL,
	Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('CM0','C0','PG0','B0','TT0','H0','S0','O0','Y0','M0','W0','P0','FF0','F0',1);

-- Levels 4-40: one customer more every three levels, 5 s more time and 5 coins more target a level (about 3/4 of
-- what the level's orders pay). Order_Management, one row per customer: customer k orders the k-th of the pizzas
-- unlocked by then, newest first (so each comes up at the level where its last topping unlocks), every second one
-- with a side (cola, and from level 8 French fries in turn). From level 15 a level orders every dish.
CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,4,40,120),(2,5,60,130),(3,6,80,150),(4,6,85,155),(5,6,90,160),(6,7,95,165),(7,7,100,170),(8,7,105,175),(9,8,110,180),(10,8,115,185),
	(11,8,120,190),(12,9,125,195),(13,9,130,200),(14,9,135,205),(15,10,140,210),(16,10,145,215),(17,10,150,220),(18,11,155,225),(19,11,160,230),(20,11,165,235),
	(21,12,170,240),(22,12,175,245),(23,12,180,250),(24,13,185,255),(25,13,190,260),(26,13,195,265),(27,14,200,270),(28,14,205,275),(29,14,210,280),(30,15,215,285),
	(31,15,220,290),(32,15,225,295),(33,16,230,300),(34,16,235,305),(35,16,240,310),(36,17,245,315),(37,17,250,320),(38,17,255,325),(39,18,260,330),(40,18,265,335);

CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
INSERT INTO Order_Management VALUES
	('BHR','BHSR','BHOR','BYR','BYMR','BWR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR'),
	('C','BHR','BHSR,C','BYOR,C','BYMOR,C','BYMR,C','BWR,C','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F','BWR,F'),
	('BHR,C','BHR,C','BHR','BHOR','BYR','BYMOR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR'),
	('BHR','C','BHSOR','BHSOR,C','BYOR,C','BYR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C','BYMOR,C'),
	(NULL,'BHSR','C','BHSR','BHOR','BYOR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR'),
	(NULL,NULL,'BHOR,C','BHR,C','BHSOR,C','BHOR,C','BYOR,C','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F','BYOR,F'),
	(NULL,NULL,NULL,NULL,NULL,'BHSOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR','BHOR'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C','BHSOR,C'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR','BHSR'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F','BHR,F'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR','BWPR'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C','BWR,C'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR','BYMR'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BYMOR,F','BYMOR,F','BYMOR,F','BYMOR,F','BYMOR,F','BYMOR,F','BYMOR,F','BYMOR,F','BYMOR,F','BYMOR,F','BYMOR,F','BYMOR,F','BYMOR,F','BYMOR,F'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR','BYR'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BYOR,C','BYOR,C','BYOR,C','BYOR,C','BYOR,C','BYOR,C','BYOR,C','BYOR,C'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BHOR','BHOR','BHOR','BHOR','BHOR'),
	(NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'BHSOR,F','BHSOR,F');

-- Item_Id = served tag; Item1..Item5 in tag-letter order, their concatenation is the bubble sprite. For a pizza that is the
-- roasted pizza's sprite as RoastedPizzaGenerating names it ("B0H" -> "BH0R"): 'B' without the base's digit (the Pizza
-- Base upgrade does not touch this table), the topping ids (rewritten by the upgrades' replace over Item1..Item4),
-- then 'R' (the fifth item of the four-topping pizzas, which the upgrades never rewrite).
CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
	Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '', Item5 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES
	('BHR','B','H0','R','',''),
	('BHSR','B','H0','S0','R',''),
	('BHOR','B','H0','O0','R',''),
	('BHSOR','B','H0','S0','O0','R'),
	('BYR','B','Y0','R','',''),
	('BYMR','B','Y0','M0','R',''),
	('BYOR','B','Y0','O0','R',''),
	('BYMOR','B','Y0','M0','O0','R'),
	('BWR','B','W0','R','',''),
	('BWPR','B','W0','P0','R',''),
	('C','C0','','','',''),
	('F','F0','','','','');

-- Every id that DBPizza, Kitchen_Upgrade and GameOverUpdate read, X0..X3. Machines: Preparation_Time (s) and
-- Portion_At_Once (grill <= 4 burners, table top <= 6 bases, cola glasses <= 3, fryer <= 3); ingredients: Price.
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
	('PG0',0,8,2,1,200,0,'PG0'),
	('PG1',0,7,2,1,500,2,'PG1'),
	('PG2',0,6,3,1,1000,5,'PG2'),
	('PG3',0,5,4,1,0,0,'PG3'),
	('B0',10,0,0,1,200,0,'B0'),
	('B1',12,0,0,1,500,2,'B1'),
	('B2',14,0,0,1,1000,5,'B2'),
	('B3',16,0,0,1,0,0,'B3'),
	('TT0',0,0,2,1,200,0,'TT0'),
	('TT1',0,0,3,1,500,2,'TT1'),
	('TT2',0,0,4,1,1000,5,'TT2'),
	('TT3',0,0,6,1,0,0,'TT3'),
	('H0',4,0,0,1,200,0,'H0'),
	('H1',5,0,0,1,500,2,'H1'),
	('H2',6,0,0,1,1000,5,'H2'),
	('H3',7,0,0,1,0,0,'H3'),
	('S0',3,0,0,2,200,0,'S0'),
	('S1',4,0,0,2,500,2,'S1'),
	('S2',5,0,0,2,1000,5,'S2'),
	('S3',6,0,0,2,0,0,'S3'),
	('O0',3,0,0,3,200,0,'O0'),
	('O1',4,0,0,3,500,2,'O1'),
	('O2',5,0,0,3,1000,5,'O2'),
	('O3',6,0,0,3,0,0,'O3'),
	('Y0',4,0,0,4,200,0,'Y0'),
	('Y1',5,0,0,4,500,2,'Y1'),
	('Y2',6,0,0,4,1000,5,'Y2'),
	('Y3',7,0,0,4,0,0,'Y3'),
	('M0',3,0,0,5,200,0,'M0'),
	('M1',4,0,0,5,500,2,'M1'),
	('M2',5,0,0,5,1000,5,'M2'),
	('M3',6,0,0,5,0,0,'M3'),
	('W0',4,0,0,6,200,0,'W0'),
	('W1',5,0,0,6,500,2,'W1'),
	('W2',6,0,0,6,1000,5,'W2'),
	('W3',7,0,0,6,0,0,'W3'),
	('P0',4,0,0,7,200,0,'P0'),
	('P1',5,0,0,7,500,2,'P1'),
	('P2',6,0,0,7,1000,5,'P2'),
	('P3',7,0,0,7,0,0,'P3'),
	('FF0',0,8,1,8,200,0,'FF0'),
	('FF1',0,7,2,8,500,2,'FF1'),
	('FF2',0,6,3,8,1000,5,'FF2'),
	('FF3',0,5,3,8,0,0,'FF3'),
	('F0',8,0,0,8,200,0,'F0'),
	('F1',10,0,0,8,500,2,'F1'),
	('F2',12,0,0,8,1000,5,'F2'),
	('F3',14,0,0,8,0,0,'F3');

-- The Kitchen list (Kitchen_Upgrade.cs:711-754): Number = row position, Item = the Current_Items_Table column,
-- FullName as the purchase code compares it ("Kiwi" is the olives, as there).
CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
	Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
	(0,'ColaDispenser','Cola Dispenser','CM0',0,1),
	(1,'Cola','Cola','C0',0,1),
	(2,'PizzaGrill','Pizza Grill','PG0',0,1),
	(3,'PizzaBase','Pizza Base','B0',0,1),
	(4,'PizzaTableTop','Pizza Table Top','TT0',0,1),
	(5,'ChocolateCheese','Chocolate Cheese','H0',0,1),
	(6,'Strawberry','Strawberry','S0',0,2),
	(7,'Olives','Kiwi','O0',0,3),
	(8,'YellowCheese','Yellow Cheese','Y0',0,4),
	(9,'Mushroom','Mushroom','M0',0,5),
	(10,'WhiteCheese','White Cheese','W0',0,6),
	(11,'Pepperoni','Pepperoni','P0',0,7),
	(12,'FrenchFryer','French Fryer','FF0',0,8),
	(13,'FrenchFries','French Fries','F0',0,8);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

-- The achievements panel reads ids '1'..'10' (New_Achievement_Script.cs:53-59); Item_Name is a served tag.
CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
	Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
	Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
	('1','BHR',0,'10','0','50','Serve 10 Chocolate Cheese Pizzas','10 Chocolate Cheese Pizzas served'),
	('2','C',0,'10','0','50','Serve 10 Colas','10 Colas served'),
	('3','BHSR',0,'15','0','75','Serve 15 Chocolate Cheese Pizzas with Strawberry','15 Chocolate Cheese Pizzas with Strawberry served'),
	('4','BHSOR',0,'15','0','75','Serve 15 Chocolate Cheese Pizzas with Strawberry and Olives','15 Chocolate Cheese Pizzas with Strawberry and Olives served'),
	('5','BYR',0,'20','0','100','Serve 20 Yellow Cheese Pizzas','20 Yellow Cheese Pizzas served'),
	('6','BYMR',0,'20','0','100','Serve 20 Yellow Cheese Pizzas with Mushroom','20 Yellow Cheese Pizzas with Mushroom served'),
	('7','BYMOR',0,'20','0','100','Serve 20 Yellow Cheese Pizzas with Mushroom and Olives','20 Yellow Cheese Pizzas with Mushroom and Olives served'),
	('8','BWR',0,'25','0','125','Serve 25 White Cheese Pizzas','25 White Cheese Pizzas served'),
	('9','BWPR',0,'25','0','125','Serve 25 White Cheese Pizzas with Pepperoni','25 White Cheese Pizzas with Pepperoni served'),
	('10','F',0,'30','0','150','Serve 30 French Fries','30 French Fries served');
