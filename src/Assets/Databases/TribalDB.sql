-- TribalDB: the Tribal restaurant (StateSelected 10, scene 11), read by DBTribal, Kitchen_Upgrade, GameOverUpdate,
-- DatabaseUI and MainGameController. Levels 1-3 are playable: 1 fish and butter milk, 2 adds lemon, 3 adds coconut.
CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order (DBTribal.setItemsFromDatabase): the Kitchen order, then Level.
CREATE TABLE Current_Items_Table (ButterMilkPot TEXT NOT NULL, ButterMilk TEXT NOT NULL, Fish TEXT NOT NULL, FishGrill TEXT NOT NULL, TableTop TEXT NOT NULL, Lemon TEXT NOT NULL, CoconutBunch TEXT NOT NULL, Coconut TEXT NOT NULL, Chicken TEXT NOT NULL, ChickenGrill TEXT NOT NULL, GreenChilli TEXT NOT NULL, BambooRice TEXT NOT NULL, BambooRicePot TEXT NOT NULL, Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('BP0','B0','F0','FG0','TT0','L0','OB0','O0','C0','CG0','G0','R0','RP0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,4,30,150),(2,5,45,150),(3,5,60,160);

CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
INSERT INTO Order_Management (Level1, Level2, Level3) VALUES ('F','FL','FL'),('B','B','O'),('F,B','F','FL,B'),('F','FL,B','O,F'),(NULL,'FL','FL,O');

-- Item_Id = product tag; Item1..Item4 = the current item ids in tag-letter order (their concatenation is the bubble sprite).
CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
                               Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES ('B','B0','','',''),
  ('O','O0','','',''),
  ('F','F0','','',''),
  ('FL','F0','L0','',''),
  ('FG','F0','G0','',''),
  ('FLG','F0','L0','G0',''),
  ('C','C0','','',''),
  ('CL','C0','L0','',''),
  ('CG','C0','G0','',''),
  ('CLG','C0','L0','G0',''),
  ('R','R0','','',''),
  ('RL','R0','L0','',''),
  ('RG','R0','G0','',''),
  ('RLG','R0','L0','G0','');

CREATE TABLE Items_Table (Ingredient_Id TEXT NOT NULL, Price INTEGER NOT NULL DEFAULT 0, Preparation_Time INTEGER NOT NULL DEFAULT 0,
                          Portion_At_Once INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1,
                          Coins_For_Upgrade INTEGER NOT NULL DEFAULT 0, Diamonds_For_Upgrade INTEGER NOT NULL DEFAULT 0,
                          Image_Name TEXT NOT NULL DEFAULT '');
-- Ingredient_Id, Price, Preparation_Time, Portion_At_Once, Unlock_Level, Coins_For_Upgrade, Diamonds_For_Upgrade, Image_Name
INSERT INTO Items_Table VALUES
  ('BP0',0,5,1,1,200,0,'BP0'),
  ('BP1',0,4,2,1,400,0,'BP1'),
  ('BP2',0,3,3,1,800,5,'BP2'),
  ('BP3',0,2,3,1,0,0,'BP3'),
  ('B0',8,0,0,1,200,0,'B0'),
  ('B1',10,0,0,1,400,0,'B1'),
  ('B2',12,0,0,1,800,5,'B2'),
  ('B3',14,0,0,1,0,0,'B3'),
  ('F0',10,0,0,1,200,0,'F0'),
  ('F1',12,0,0,1,400,0,'F1'),
  ('F2',14,0,0,1,800,5,'F2'),
  ('F3',16,0,0,1,0,0,'F3'),
  ('FG0',0,6,1,1,200,0,'FG0'),
  ('FG1',0,5,2,1,400,0,'FG1'),
  ('FG2',0,4,2,1,800,5,'FG2'),
  ('FG3',0,3,2,1,0,0,'FG3'),
  ('TT0',0,0,2,1,200,0,'TT0'),
  ('TT1',0,0,3,1,400,0,'TT1'),
  ('TT2',0,0,4,1,800,5,'TT2'),
  ('TT3',0,0,4,1,0,0,'TT3'),
  ('L0',3,0,0,2,200,0,'L0'),
  ('L1',4,0,0,2,400,0,'L1'),
  ('L2',5,0,0,2,800,5,'L2'),
  ('L3',6,0,0,2,0,0,'L3'),
  ('OB0',0,5,1,3,200,0,'OB0'),
  ('OB1',0,4,2,3,400,0,'OB1'),
  ('OB2',0,3,3,3,800,5,'OB2'),
  ('OB3',0,2,3,3,0,0,'OB3'),
  ('O0',8,0,0,3,200,0,'O0'),
  ('O1',10,0,0,3,400,0,'O1'),
  ('O2',12,0,0,3,800,5,'O2'),
  ('O3',14,0,0,3,0,0,'O3'),
  ('C0',12,0,0,5,200,0,'C0'),
  ('C1',14,0,0,5,400,0,'C1'),
  ('C2',16,0,0,5,800,5,'C2'),
  ('C3',18,0,0,5,0,0,'C3'),
  ('CG0',0,6,1,5,200,0,'CG0'),
  ('CG1',0,5,2,5,400,0,'CG1'),
  ('CG2',0,4,2,5,800,5,'CG2'),
  ('CG3',0,3,2,5,0,0,'CG3'),
  ('G0',3,0,0,7,200,0,'G0'),
  ('G1',4,0,0,7,400,0,'G1'),
  ('G2',5,0,0,7,800,5,'G2'),
  ('G3',6,0,0,7,0,0,'G3'),
  ('R0',10,0,0,9,200,0,'R0'),
  ('R1',12,0,0,9,400,0,'R1'),
  ('R2',14,0,0,9,800,5,'R2'),
  ('R3',16,0,0,9,0,0,'R3'),
  ('RP0',0,6,1,9,200,0,'RP0'),
  ('RP1',0,5,2,9,400,0,'RP1'),
  ('RP2',0,4,3,9,800,5,'RP2'),
  ('RP3',0,3,3,9,0,0,'RP3');

-- One row per Kitchen button, Number = row position (Kitchen_Upgrade.cs:948-988).
CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
                            Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
  (0,'ButterMilkPot','Butter Milk Pot','BP0',0,1),
  (1,'ButterMilk','Butter Milk','B0',0,1),
  (2,'Fish','Fish','F0',0,1),
  (3,'FishGrill','Fish Grill','FG0',0,1),
  (4,'TableTop','Table Top','TT0',0,1),
  (5,'Lemon','Lemon','L0',0,2),
  (6,'CoconutBunch','Coconut Bunch','OB0',0,3),
  (7,'Coconut','Coconut','O0',0,3),
  (8,'Chicken','Chicken','C0',0,5),
  (9,'ChickenGrill','Chicken Grill','CG0',0,5),
  (10,'GreenChilli','Green Chilli','G0',0,7),
  (11,'BambooRice','Bamboo Rice','R0',0,9),
  (12,'BambooRicePot','Bamboo Rice Pot','RP0',0,9);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
                                Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
                                Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
  ('1','F',0,'10','0','100','Serve 10 Fish','Served 10 Fish'),
  ('2','B',0,'20','0','200','Serve 20 Butter Milk','Served 20 Butter Milk'),
  ('3','FL',0,'30','0','300','Serve 30 Fish with Lemon','Served 30 Fish with Lemon'),
  ('4','O',0,'40','0','400','Serve 40 Coconut','Served 40 Coconut'),
  ('5','C',0,'50','0','500','Serve 50 Chicken','Served 50 Chicken'),
  ('6','CL',0,'60','0','600','Serve 60 Chicken with Lemon','Served 60 Chicken with Lemon'),
  ('7','FLG',0,'70','0','700','Serve 70 Fish with Lemon and Green Chilli','Served 70 Fish with Lemon and Green Chilli'),
  ('8','CLG',0,'80','0','800','Serve 80 Chicken with Lemon and Green Chilli','Served 80 Chicken with Lemon and Green Chilli'),
  ('9','R',0,'90','0','900','Serve 90 Bamboo Rice','Served 90 Bamboo Rice'),
  ('10','RLG',0,'100','0','1000','Serve 100 Bamboo Rice with Lemon and Green Chilli','Served 100 Bamboo Rice with Lemon and Green Chilli');
