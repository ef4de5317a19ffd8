-- BeachDB: the Beach restaurant (StateSelected 13, scene 14), read by DBBeach, Kitchen_Upgrade, GameOverUpdate,
-- Game_Complition, MainGameController and DatabaseUI. IDs are TEXT, numbers INTEGER; no NULL in a read column.

CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order = the Kitchen order (Kitchen_Upgrade.cs:1079-1134), then Level.
CREATE TABLE Current_Items_Table (JuiceMachine TEXT NOT NULL, Juice TEXT NOT NULL, LobsterGrill TEXT NOT NULL, Lobster TEXT NOT NULL,
                                  TableTop TEXT NOT NULL, Leaf TEXT NOT NULL, Lemon TEXT NOT NULL, OctopusGrill TEXT NOT NULL,
                                  Octopus TEXT NOT NULL, Balls TEXT NOT NULL, Tomato TEXT NOT NULL, CornGrill TEXT NOT NULL,
                                  Corn TEXT NOT NULL, Tshirts TEXT NOT NULL, Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('JV0','J0','LG0','L0','TT0','E0','M0','OG0','O0','A0','B0','CG0','C0','T0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
-- Levels 4-40: one more customer every fourth level, target +5 and time +5 s a level.
INSERT INTO Level_Info VALUES (1,5,60,180),(2,6,80,200),(3,6,100,220),
  (4,6,105,225),(5,6,110,230),(6,6,115,235),(7,7,120,240),(8,7,125,245),(9,7,130,250),
  (10,7,135,255),(11,8,140,260),(12,8,145,265),(13,8,150,270),(14,8,155,275),(15,9,160,280),
  (16,9,165,285),(17,9,170,290),(18,9,175,295),(19,10,180,300),(20,10,185,305),(21,10,190,310),
  (22,10,195,315),(23,11,200,320),(24,11,205,325),(25,11,210,330),(26,11,215,335),(27,12,220,340),
  (28,12,225,345),(29,12,230,350),(30,12,235,355),(31,13,240,360),(32,13,245,365),(33,13,250,370),
  (34,13,255,375),(35,14,260,380),(36,14,265,385),(37,14,270,390),(38,14,275,395),(39,15,280,400),
  (40,15,285,405);

CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT,
                               Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT,
                               Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT,
                               Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT,
                               Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT,
                               Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
-- Tags: L lobster plate, O octopus plate, J juice, C corn (the corn grill's); a plate's toppings follow in the order
-- E leaf, M lemon, B tomato (LE, OMB, LEMB). Level 1: lobster and juice; levels 2 and 3: + octopus; levels 3-40 draw
-- from the dishes unlocked by then (leaf from 3, lemon 4, tomato 6, two toppings from 8, three from 16, corn from 10).
-- One row per customer, Level1..Level40 in order, ten a line.
INSERT INTO Order_Management VALUES
  ('L','O','LE,O','LE','J','LM,OB,J','LE,J','O','L,OEB','L,C',
    'O,J','C','L,OEB','C,J','O','L,J','OEMB,C','LMB','J,C','LEM,C',
    'OB,J','C','LE,OMB','C,J','OEMB','LMB,J','OEB,C','LEM','J,C','LM,C',
    'OE,J','C','LEMB,OEM','C,J','OEB','LEM,J','OB,C','LM','J,C','L,C'),
  ('J','L','O,J','J','LM,OE,J','LE,J','O','LB,OE','OB,J','OB,J',
    'C','LB,OE','C,J','OB','LB,J','OB,C','LM','J,C','L,C','OEMB,J',
    'C','LEB,OM','C,J','OB','LM,J','OE,C','L','J,C','LMB,C','OEB,J',
    'C','LB,O','C,J','OE','L,J','OEMB,C','LMB','J,C','LEM,C','OB,J'),
  ('L,J','O,J','LE','LE,O,J','LM,J','O','LB,O','OMB,J','LMB','C',
    'LMB,OEM','C,J','OMB','LMB,J','OMB,C','LMB','J,C','LEM,C','OB,J','C',
    'LE,OMB','C,J','OEMB','LMB,J','OEB,C','LEM','J,C','LM,C','OE,J','C',
    'LEMB,OEM','C,J','OEB','LEM,J','OB,C','LM','J,C','L,C','OEMB,J','C'),
  ('L','L,J','L,OE,J','LE,J','OM','LB,O','OM,J','LM','J','LM,O',
    'C,J','OB','LM,J','OM,C','LM','J,C','L,C','OEMB,J','C','LEB,OM',
    'C,J','OB','LM,J','OE,C','L','J,C','LMB,C','OEB,J','C','LB,O',
    'C,J','OE','L,J','OEMB,C','LMB','J,C','LEM,C','OB,J','C','LE,OMB'),
  ('L,J','O','OE','OE','LM,OE','OM,J','LE','J','LEB,OB,J','C,J',
    'OEB','LEB,J','OEB,C','LEB','J,C','LEM,C','OB,J','C','LE,OMB','C,J',
    'OEMB','LMB,J','OEB,C','LEM','J,C','LM,C','OE,J','C','LEMB,OEM','C,J',
    'OEB','LEM,J','OB,C','LM','J,C','L,C','OEMB,J','C','LEB,OM','C,J'),
  (NULL,'J','J,LE','LE,O','OM,J','LE','J','LE,OMB,J','LE,J','OE',
    'LE,J','OE,C','LE','J,C','LE,C','OEMB,J','C','LEB,OM','C,J','OB',
    'LM,J','OE,C','L','J,C','LMB,C','OEB,J','C','LB,O','C,J','OE',
    'L,J','OEMB,C','LMB','J,C','LEM,C','OB,J','C','LE,OMB','C,J','OEMB'),
  (NULL,NULL,NULL,NULL,NULL,NULL,'LB,O,J','LEM,J','OEM','LEM,J',
    'OEM,C','LEM','J,C','LEM,C','OEM,J','C','LE,OMB','C,J','OEMB','LMB,J',
    'OEB,C','LEM','J,C','LM,C','OE,J','C','LEMB,OEM','C,J','OEB','LEM,J',
    'OB,C','LM','J,C','L,C','OEMB,J','C','LEB,OM','C,J','OB','LM,J'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    'L','J,C','L,C','O,J','C','LEB,OM','C,J','OB','LM,J','OE,C',
    'L','J,C','LMB,C','OEB,J','C','LB,O','C,J','OE','L,J','OEMB,C',
    'LMB','J,C','LEM,C','OB,J','C','LE,OMB','C,J','OEMB','LMB,J','OEB,C'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,'LB,OE','C,J','OEMB','LMB,J','OEB,C','LEM',
    'J,C','LM,C','OE,J','C','LEMB,OEM','C,J','OEB','LEM,J','OB,C','LM',
    'J,C','L,C','OEMB,J','C','LEB,OM','C,J','OB','LM,J','OE,C','L'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'L','J,C',
    'LMB,C','OEB,J','C','LB,O','C,J','OE','L,J','OEMB,C','LMB','J,C',
    'LEM,C','OB,J','C','LE,OMB','C,J','OEMB','LMB,J','OEB,C','LEM','J,C'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,'LEMB,OEM','C,J','OEB','LEM,J','OB,C','LM','J,C','L,C',
    'OEMB,J','C','LEB,OM','C,J','OB','LM,J','OE,C','L','J,C','LMB,C'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,'LMB','J,C','LEM,C','OB,J',
    'C','LE,OMB','C,J','OEMB','LMB,J','OEB,C','LEM','J,C','LM,C','OE,J'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    'LEB,OM','C,J','OB','LM,J','OE,C','L','J,C','LMB,C','OEB,J','C'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,'LEM','J,C','LM,C','OE,J','C','LEMB,OEM'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,
    NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'LB,O','C,J');

-- Item1..Item4: the current item IDs of a tag; their concatenation is the order bubble's sprite
-- (the juice glass is "JV" + machine + juice, MainGameController.cs:1301, and the juice machine upgrade
-- rewrites 'JV0'/'JV1'/'JV2' here, Kitchen_Upgrade.cs:1083-1096).
CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
                               Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES ('L','L0','','',''),('O','O0','','',''),('J','JV0','J0','',''),('C','C0','','',''),
  ('LE','L0','E0','',''),('LM','L0','M0','',''),('LB','L0','B0','',''),('LEM','L0','E0','M0',''),
  ('LEB','L0','E0','B0',''),('LMB','L0','M0','B0',''),('LEMB','L0','E0','M0','B0'),('OE','O0','E0','',''),
  ('OM','O0','M0','',''),('OB','O0','B0','',''),('OEM','O0','E0','M0',''),('OEB','O0','E0','B0',''),
  ('OMB','O0','M0','B0',''),('OEMB','O0','E0','M0','B0');

CREATE TABLE Items_Table (Ingredient_Id TEXT NOT NULL, Price INTEGER NOT NULL DEFAULT 0, Preparation_Time INTEGER NOT NULL DEFAULT 0,
                          Portion_At_Once INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1,
                          Coins_For_Upgrade INTEGER NOT NULL DEFAULT 0, Diamonds_For_Upgrade INTEGER NOT NULL DEFAULT 0,
                          Image_Name TEXT NOT NULL DEFAULT '');
-- Machines: Preparation_Time and Portion_At_Once (juice glasses <= 2, grills and corn <= 3, table tops <= 4).
INSERT INTO Items_Table VALUES
  ('JV0',0,5,1,1,100,0,'JV0'),('JV1',0,4,2,1,300,2,'JV1'),('JV2',0,3,2,1,600,5,'JV2'),('JV3',0,2,2,1,0,0,'JV3'),
  ('LG0',0,8,1,1,100,0,'LG0'),('LG1',0,7,2,1,300,2,'LG1'),('LG2',0,6,3,1,600,5,'LG2'),('LG3',0,5,3,1,0,0,'LG3'),
  ('TT0',0,0,2,1,100,0,'TT0'),('TT1',0,0,3,1,300,2,'TT1'),('TT2',0,0,4,1,600,5,'TT2'),('TT3',0,0,4,1,0,0,'TT3'),
  ('OG0',0,8,1,2,100,0,'OG0'),('OG1',0,7,2,2,300,2,'OG1'),('OG2',0,6,3,2,600,5,'OG2'),('OG3',0,5,3,2,0,0,'OG3'),
  ('CG0',0,6,1,10,100,0,'CG0'),('CG1',0,5,2,10,300,2,'CG1'),('CG2',0,4,3,10,600,5,'CG2'),('CG3',0,3,3,10,0,0,'CG3');
-- Items: Price.
INSERT INTO Items_Table VALUES
  ('J0',8,0,0,1,100,0,'J0'),('J1',10,0,0,1,300,2,'J1'),('J2',12,0,0,1,600,5,'J2'),('J3',14,0,0,1,0,0,'J3'),
  ('L0',15,0,0,1,100,0,'L0'),('L1',18,0,0,1,300,2,'L1'),('L2',21,0,0,1,600,5,'L2'),('L3',24,0,0,1,0,0,'L3'),
  ('E0',4,0,0,3,100,0,'E0'),('E1',5,0,0,3,300,2,'E1'),('E2',6,0,0,3,600,5,'E2'),('E3',7,0,0,3,0,0,'E3'),
  ('M0',4,0,0,4,100,0,'M0'),('M1',5,0,0,4,300,2,'M1'),('M2',6,0,0,4,600,5,'M2'),('M3',7,0,0,4,0,0,'M3'),
  ('O0',18,0,0,2,100,0,'O0'),('O1',21,0,0,2,300,2,'O1'),('O2',24,0,0,2,600,5,'O2'),('O3',27,0,0,2,0,0,'O3'),
  ('A0',10,0,0,8,100,0,'A0'),('A1',12,0,0,8,300,2,'A1'),('A2',14,0,0,8,600,5,'A2'),('A3',16,0,0,8,0,0,'A3'),
  ('B0',4,0,0,6,100,0,'B0'),('B1',5,0,0,6,300,2,'B1'),('B2',6,0,0,6,600,5,'B2'),('B3',7,0,0,6,0,0,'B3'),
  ('C0',8,0,0,10,100,0,'C0'),('C1',10,0,0,10,300,2,'C1'),('C2',12,0,0,10,600,5,'C2'),('C3',14,0,0,10,0,0,'C3'),
  ('T0',15,0,0,12,100,0,'T0'),('T1',18,0,0,12,300,2,'T1'),('T2',21,0,0,12,600,5,'T2'),('T3',24,0,0,12,0,0,'T3');

-- One row per Kitchen button, Number = row position = childNum in Kitchen_Upgrade.cs:1079-1134.
CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
                            Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
  (0,'JuiceMachine','Juice Machine','JV0',0,1),
  (1,'Juice','Juice','J0',0,1),
  (2,'LobsterGrill','Lobster Grill','LG0',0,1),
  (3,'Lobster','Lobster','L0',0,1),
  (4,'TableTop','Table Top','TT0',0,1),
  (5,'Leaf','Leaf','E0',0,3),
  (6,'Lemon','Lemon','M0',0,4),
  (7,'OctopusGrill','Octopus Grill','OG0',0,2),
  (8,'Octopus','Octopus','O0',0,2),
  (9,'Balls','Balls','A0',0,8),
  (10,'Tomato','Tomato','B0',0,6),
  (11,'CornGrill','Corn Grill','CG0',0,10),
  (12,'Corn','Corn','C0',0,10),
  (13,'Tshirts','T-Shirts','T0',0,12);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

-- The achievements panel reads ids '1'..'10' (New_Achievement_Script.cs:53-59); Item_Name is a served tag
-- (C corn; the plate letters E leaf, M lemon, B tomato as in ItemMatching.cs:323-334), one row per tag.
CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
                                Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
                                Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
  ('1','L',0,'10','0','50','Serve 10 Lobsters','10 Lobsters served'),
  ('2','J',0,'10','0','50','Serve 10 Juices','10 Juices served'),
  ('3','O',0,'10','0','50','Serve 10 Octopuses','10 Octopuses served'),
  ('4','LE',0,'10','0','75','Serve 10 Lobsters with Leaf','10 Lobsters with Leaf served'),
  ('5','OE',0,'10','0','75','Serve 10 Octopuses with Leaf','10 Octopuses with Leaf served'),
  ('6','LM',0,'10','0','75','Serve 10 Lobsters with Lemon','10 Lobsters with Lemon served'),
  ('7','OM',0,'10','0','75','Serve 10 Octopuses with Lemon','10 Octopuses with Lemon served'),
  ('8','LB',0,'10','0','75','Serve 10 Lobsters with Tomato','10 Lobsters with Tomato served'),
  ('9','OB',0,'10','0','75','Serve 10 Octopuses with Tomato','10 Octopuses with Tomato served'),
  ('10','C',0,'10','0','100','Serve 10 Corns','10 Corns served');
