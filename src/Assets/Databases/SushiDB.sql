-- SushiDB: the Sushi restaurant (StateSelected 8, scene 9), read by DBSushi, SushiInstantMachine, PopCornMachine,
-- Kitchen_Upgrade, GameOverUpdate, Game_Complition, MainGameController and DatabaseUI. IDs are TEXT, numbers INTEGER;
-- no NULL in a read column. Levels 1-3 are playable: 1 sushi (rice, fish, seaweed) and mango milk shake,
-- 2 adds soy sauce, 3 adds the vegetable filling; the ramen (soup and noodles machines) comes at level 4.
-- Levels 4-40: a customer more every fourth level, 4 coins more target and 5 s more time a level; each dish is
-- first ordered at the level where its last item unlocks (Items_Table.Unlock_Level), then they take turns.
CREATE TABLE Main_Table (Level_Unlocked INTEGER NOT NULL, Diamonds INTEGER NOT NULL DEFAULT 0, Coins INTEGER NOT NULL DEFAULT 0);
INSERT INTO Main_Table VALUES (1,0,0);

-- SELECT * order (DBSushi.setItemsFromDatabase, DBSushi.cs:127-132): TableTop and Fish are swapped against the Kitchen order.
CREATE TABLE Current_Items_Table (MilkShakeMachine TEXT NOT NULL, Fruits TEXT NOT NULL, RiceCooker TEXT NOT NULL, Rice TEXT NOT NULL, Seaweed TEXT NOT NULL, TableTop TEXT NOT NULL, Fish TEXT NOT NULL, SoySauce TEXT NOT NULL, SoupMachine TEXT NOT NULL, MisoSoup TEXT NOT NULL, NoodlesMachine TEXT NOT NULL, Noodles TEXT NOT NULL, Pork TEXT NOT NULL, Vegetables TEXT NOT NULL, Egg TEXT NOT NULL, Ginger TEXT NOT NULL, Leaf TEXT NOT NULL, Level INTEGER NOT NULL);
INSERT INTO Current_Items_Table VALUES ('JM0','J0','RC0','R0','S0','TT0','F0','U0','SM0','M0','NM0','N0','P0','V0','E0','G0','L0',1);

CREATE TABLE Level_Info (Level_No INTEGER NOT NULL, Customer_No INTEGER NOT NULL, Target_Coins INTEGER NOT NULL, Level_Time INTEGER NOT NULL);
INSERT INTO Level_Info VALUES (1,4,40,150),(2,5,60,150),(3,5,80,160),(4,5,84,165),(5,5,88,170),(6,5,92,175),(7,5,96,180),(8,6,100,185),
  (9,6,104,190),(10,6,108,195),(11,6,112,200),(12,7,116,205),(13,7,120,210),(14,7,124,215),(15,7,128,220),(16,8,132,225),
  (17,8,136,230),(18,8,140,235),(19,8,144,240),(20,9,148,245),(21,9,152,250),(22,9,156,255),(23,9,160,260),(24,10,164,265),
  (25,10,168,270),(26,10,172,275),(27,10,176,280),(28,11,180,285),(29,11,184,290),(30,11,188,295),(31,11,192,300),(32,12,196,305),
  (33,12,200,310),(34,12,204,315),(35,12,208,320),(36,13,212,325),(37,13,216,330),(38,13,220,335),(39,13,224,340),(40,14,228,345);

-- Tags: RFS sushi (rice, fish, seaweed) with soy sauce U / ginger G, RVS the same with the vegetable filling,
-- J milk shake, M miso soup with noodles N, pork P, egg E, leaf L. The second customer of level 1 orders the
-- milk shake (its tutorial, CustomerController.cs:414-418, 551-555); the first of level 4 orders ramen MN
-- (its tutorial, CustomerController.cs:419-425). One row per customer, one column per level. MP, ME, ML, MPE,
-- MPL, MLE and MPLE are never ordered: MovementSushi.OrdersChecking serves no soup with toppings but no noodles.
CREATE TABLE Order_Management (Level1 TEXT, Level2 TEXT, Level3 TEXT, Level4 TEXT, Level5 TEXT, Level6 TEXT, Level7 TEXT, Level8 TEXT, Level9 TEXT, Level10 TEXT, Level11 TEXT, Level12 TEXT, Level13 TEXT, Level14 TEXT, Level15 TEXT, Level16 TEXT, Level17 TEXT, Level18 TEXT, Level19 TEXT, Level20 TEXT, Level21 TEXT, Level22 TEXT, Level23 TEXT, Level24 TEXT, Level25 TEXT, Level26 TEXT, Level27 TEXT, Level28 TEXT, Level29 TEXT, Level30 TEXT, Level31 TEXT, Level32 TEXT, Level33 TEXT, Level34 TEXT, Level35 TEXT, Level36 TEXT, Level37 TEXT, Level38 TEXT, Level39 TEXT, Level40 TEXT);
INSERT INTO Order_Management (Level1, Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10, Level11, Level12, Level13, Level14, Level15, Level16, Level17, Level18, Level19, Level20, Level21, Level22, Level23, Level24, Level25, Level26, Level27, Level28, Level29, Level30, Level31, Level32, Level33, Level34, Level35, Level36, Level37, Level38, Level39, Level40) VALUES
  ('RFS','RFSU','RVS','MN','MNP','MNE','MNL','RVS','MNPE','M','MNE','RFSUG','MN','RFSG','MNPLE','RFSU','MNPL','RFS','MNL','RVSUG','MNP','RVSG','J','RVSU','MNLE','RVS','MNPE','M','MNE','RFSUG','MN','RFSG','MNPLE','RFSU','MNPL','RFS','MNL','RVSUG','MNP','RVSG'),
  ('J','J','RFSU,J','RFS,J','RFSG,J','MNPE,J','MNPL,J','MNL','RVSUG,J','MNP,J','RVSG,J','J','RVSU,J','MNLE,J','RVS,J','MNPE','M,J','MNE,J','RFSUG,J','MN','RFSG','MNPLE,J','RFSU,J','MNPL','RFS,J','MNL,J','RVSUG,J','MNP','RVSG','J','RVSU,J','MNLE','RVS','MNPE','M','MNE','RFSUG,J','MN','RFSG','MNPLE,J'),
  ('RFS,J','RFS,J','RVS','M,J','RVSG,J','RFSU,J','MNLE','RFSUG,J','MN,J','RFSG,J','MNPLE,J','RFSU,J','MNPL,J','RFS,J','MNL,J','RVSUG,J','MNP,J','RVSG,J','J','RVSU,J','MNLE,J','RVS,J','MNPE,J','M,J','MNE,J','RFSUG,J','MN,J','RFSG,J','MNPLE,J','RFSU,J','MNPL,J','RFS,J','MNL,J','RVSUG,J','MNP,J','RVSG,J','J','RVSU,J','MNLE,J','RVS,J'),
  ('RFS','RFSU','RFS,J','RVSU,J','RFSUG','MN,J','MNPLE,J','J','RVSU','MNLE,J','RVS','MNPE','M','MNE','RFSUG','MN','RFSG','MNPLE,J','RFSU,J','MNPL','RFS','MNL','RVSUG,J','MNP','RVSG','J','RVSU','MNLE','RVS','MNPE,J','M','MNE','RFSUG','MN','RFSG','MNPLE','RFSU','MNPL','RFS','MNL'),
  (NULL,'RFS','RVSU','MN,J','RVSUG','RVS','RVSUG','RFSU','MNPL','RFS','MNL','RVSUG','MNP','RVSG','J','RVSU','MNLE','RVS','MNPE,J','M','MNE','RFSUG','MN','RFSG','MNPLE','RFSU','MNPL','RFS','MNL','RVSUG','MNP','RVSG','J','RVSU','MNLE','RVS','MNPE','M','MNE','RFSUG'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,'MNPE,J','M,J','MNE,J','RFSUG,J','MN,J','RFSG,J','MNPLE,J','RFSU,J','MNPL,J','RFS,J','MNL,J','RVSUG,J','MNP,J','RVSG,J','J','RVSU,J','MNLE,J','RVS,J','MNPE,J','M,J','MNE,J','RFSUG,J','MN,J','RFSG,J','MNPLE,J','RFSU,J','MNPL,J','RFS,J','MNL,J','RVSUG,J','MNP,J','RVSG,J','J'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'RVSU','MNLE','RVS','MNPE','M','MNE','RFSUG','MN','RFSG','MNPLE','RFSU','MNPL','RFS','MNL','RVSUG','MNP','RVSG','J','RVSU','MNLE','RVS','MNPE','M','MNE','RFSUG','MN','RFSG','MNPLE','RFSU'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'MNP','RVSG','J','RVSU','MNLE','RVS','MNPE','M','MNE','RFSUG','MN','RFSG','MNPLE','RFSU','MNPL','RFS','MNL','RVSUG','MNP','RVSG','J','RVSU','MNLE','RVS','MNPE'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'RFS,J','MNL,J','RVSUG,J','MNP,J','RVSG,J','J','RVSU,J','MNLE,J','RVS,J','MNPE,J','M,J','MNE,J','RFSUG,J','MN,J','RFSG,J','MNPLE,J','RFSU,J','MNPL,J','RFS,J','MNL,J','RVSUG,J'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'MNPLE','RFSU','MNPL','RFS','MNL','RVSUG','MNP','RVSG','J','RVSU','MNLE','RVS','MNPE','M','MNE','RFSUG','MN'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'RFSUG','MN','RFSG','MNPLE','RFSU','MNPL','RFS','MNL','RVSUG','MNP','RVSG','J','RVSU'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'MNPE,J','M,J','MNE,J','RFSUG,J','MN,J','RFSG,J','MNPLE,J','RFSU,J','MNPL,J'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'RVSU','MNLE','RVS','MNPE','M'),
  (NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'MNP');

-- Item_Id = product tag; Item1..Item5 = the current item IDs in tag-letter order (their concatenation is the bubble sprite).
CREATE TABLE Ingredient_Table (Item_Id TEXT NOT NULL, Item1 TEXT NOT NULL DEFAULT '', Item2 TEXT NOT NULL DEFAULT '',
                               Item3 TEXT NOT NULL DEFAULT '', Item4 TEXT NOT NULL DEFAULT '', Item5 TEXT NOT NULL DEFAULT '');
INSERT INTO Ingredient_Table VALUES ('J','J0','','','',''),
  ('RFS','R0','F0','S0','',''),
  ('RFSU','R0','F0','S0','U0',''),
  ('RFSG','R0','F0','S0','G0',''),
  ('RFSUG','R0','F0','S0','U0','G0'),
  ('RVS','R0','V0','S0','',''),
  ('RVSU','R0','V0','S0','U0',''),
  ('RVSG','R0','V0','S0','G0',''),
  ('RVSUG','R0','V0','S0','U0','G0'),
  ('M','M0','','','',''),
  ('MN','M0','N0','','',''),
  ('MNP','M0','N0','P0','',''),
  ('MNE','M0','N0','E0','',''),
  ('MNL','M0','N0','L0','',''),
  ('MNPE','M0','N0','P0','E0',''),
  ('MNPL','M0','N0','P0','L0',''),
  ('MNLE','M0','N0','L0','E0',''),
  ('MNPLE','M0','N0','P0','L0','E0'),
  ('MP','M0','P0','','',''),
  ('ME','M0','E0','','',''),
  ('ML','M0','L0','','',''),
  ('MPE','M0','P0','E0','',''),
  ('MPL','M0','P0','L0','',''),
  ('MLE','M0','L0','E0','',''),
  ('MPLE','M0','P0','L0','E0','');

CREATE TABLE Items_Table (Ingredient_Id TEXT NOT NULL, Price INTEGER NOT NULL DEFAULT 0, Preparation_Time INTEGER NOT NULL DEFAULT 0,
                          Portion_At_Once INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1,
                          Coins_For_Upgrade INTEGER NOT NULL DEFAULT 0, Diamonds_For_Upgrade INTEGER NOT NULL DEFAULT 0,
                          Image_Name TEXT NOT NULL DEFAULT '');
-- Ingredient_Id, Price, Preparation_Time, Portion_At_Once, Unlock_Level, Coins_For_Upgrade, Diamonds_For_Upgrade, Image_Name
-- Machines: Preparation_Time and Portion_At_Once (one milk shake glass, PopCornMachine.cs:232; three rice, soup and
-- noodle slots, SushiInstantMachine; four plates, ItemPlacingSushi.cs:44). Items: Price, and Unlock_Level for the
-- ones DBSushi unlocks (DBSushi.cs:67).
INSERT INTO Items_Table VALUES
  ('JM0',0,5,1,1,200,0,'JM0'),
  ('JM1',0,4,1,1,400,0,'JM1'),
  ('JM2',0,3,1,1,800,5,'JM2'),
  ('JM3',0,3,1,1,0,0,'JM3'),
  ('J0',10,0,0,1,200,0,'J0'),
  ('J1',12,0,0,1,400,0,'J1'),
  ('J2',14,0,0,1,800,5,'J2'),
  ('J3',16,0,0,1,0,0,'J3'),
  ('RC0',0,5,1,1,200,0,'RC0'),
  ('RC1',0,4,2,1,400,0,'RC1'),
  ('RC2',0,3,3,1,800,5,'RC2'),
  ('RC3',0,2,3,1,0,0,'RC3'),
  ('R0',5,0,0,1,200,0,'R0'),
  ('R1',7,0,0,1,400,0,'R1'),
  ('R2',9,0,0,1,800,5,'R2'),
  ('R3',11,0,0,1,0,0,'R3'),
  ('S0',3,0,0,1,200,0,'S0'),
  ('S1',5,0,0,1,400,0,'S1'),
  ('S2',7,0,0,1,800,5,'S2'),
  ('S3',9,0,0,1,0,0,'S3'),
  ('F0',10,0,0,1,200,0,'F0'),
  ('F1',12,0,0,1,400,0,'F1'),
  ('F2',14,0,0,1,800,5,'F2'),
  ('F3',16,0,0,1,0,0,'F3'),
  ('TT0',0,0,2,1,200,0,'TT0'),
  ('TT1',0,0,3,1,400,0,'TT1'),
  ('TT2',0,0,4,1,800,5,'TT2'),
  ('TT3',0,0,4,1,0,0,'TT3'),
  ('U0',3,0,0,2,200,0,'U0'),
  ('U1',5,0,0,2,400,0,'U1'),
  ('U2',7,0,0,2,800,5,'U2'),
  ('U3',9,0,0,2,0,0,'U3'),
  ('SM0',0,6,1,4,200,0,'SM0'),
  ('SM1',0,5,2,4,400,0,'SM1'),
  ('SM2',0,4,3,4,800,5,'SM2'),
  ('SM3',0,3,3,4,0,0,'SM3'),
  ('M0',10,0,0,4,200,0,'M0'),
  ('M1',12,0,0,4,400,0,'M1'),
  ('M2',14,0,0,4,800,5,'M2'),
  ('M3',16,0,0,4,0,0,'M3'),
  ('NM0',0,6,1,4,200,0,'NM0'),
  ('NM1',0,5,2,4,400,0,'NM1'),
  ('NM2',0,4,3,4,800,5,'NM2'),
  ('NM3',0,3,3,4,0,0,'NM3'),
  ('N0',6,0,0,4,200,0,'N0'),
  ('N1',8,0,0,4,400,0,'N1'),
  ('N2',10,0,0,4,800,5,'N2'),
  ('N3',12,0,0,4,0,0,'N3'),
  ('P0',5,0,0,5,200,0,'P0'),
  ('P1',7,0,0,5,400,0,'P1'),
  ('P2',9,0,0,5,800,5,'P2'),
  ('P3',11,0,0,5,0,0,'P3'),
  ('V0',8,0,0,3,200,0,'V0'),
  ('V1',10,0,0,3,400,0,'V1'),
  ('V2',12,0,0,3,800,5,'V2'),
  ('V3',14,0,0,3,0,0,'V3'),
  ('E0',4,0,0,6,200,0,'E0'),
  ('E1',6,0,0,6,400,0,'E1'),
  ('E2',8,0,0,6,800,5,'E2'),
  ('E3',10,0,0,6,0,0,'E3'),
  ('G0',3,0,0,5,200,0,'G0'),
  ('G1',5,0,0,5,400,0,'G1'),
  ('G2',7,0,0,5,800,5,'G2'),
  ('G3',9,0,0,5,0,0,'G3'),
  ('L0',2,0,0,7,200,0,'L0'),
  ('L1',4,0,0,7,400,0,'L1'),
  ('L2',6,0,0,7,800,5,'L2'),
  ('L3',8,0,0,7,0,0,'L3');

-- One row per Kitchen button, Number = row position = childNum in Kitchen_Upgrade.cs:846-898.
CREATE TABLE Upgrade_Table (Number INTEGER PRIMARY KEY, Item TEXT NOT NULL COLLATE NOCASE, FullName TEXT NOT NULL,
                            Active_Item TEXT NOT NULL, Toggle INTEGER NOT NULL DEFAULT 0, Unlock_Level INTEGER NOT NULL DEFAULT 1);
INSERT INTO Upgrade_Table VALUES
  (0,'MilkShakeMachine','Milk Shake Machine','JM0',0,1),
  (1,'Fruits','Fruits','J0',0,1),
  (2,'RiceCooker','Rice Cooker','RC0',0,1),
  (3,'Rice','Rice','R0',0,1),
  (4,'Seaweed','Seaweed','S0',0,1),
  (5,'Fish','Fish','F0',0,1),
  (6,'TableTop','Table Top','TT0',0,1),
  (7,'SoySauce','Soy Sauce','U0',0,2),
  (8,'SoupMachine','Soup Machine','SM0',0,4),
  (9,'MisoSoup','Miso Soup','M0',0,4),
  (10,'NoodlesMachine','Noodles Machine','NM0',0,4),
  (11,'Noodles','Noodles','N0',0,4),
  (12,'Pork','Pork','P0',0,5),
  (13,'Vegetables','Sushi Fillings','V0',0,3),
  (14,'Egg','Egg','E0',0,6),
  (15,'Ginger','Ginger','G0',0,5),
  (16,'Leaf','Leaf','L0',0,7);

CREATE TABLE Score_Table (Level_No INTEGER, Total_Coins INTEGER, Earned_Now INTEGER, Tips INTEGER, Served INTEGER, Lost INTEGER, Stars INTEGER);

CREATE TABLE Achievement_Table (Achievement_Id TEXT NOT NULL, Item_Name TEXT NOT NULL, Status INTEGER NOT NULL DEFAULT 0,
                                Item_Count_To_Achieve TEXT NOT NULL, Item_Served TEXT NOT NULL DEFAULT '0',
                                Coins_For_Achievement TEXT NOT NULL, Display_Text TEXT NOT NULL, Completion_Text TEXT NOT NULL);
INSERT INTO Achievement_Table VALUES
  ('1','RFS',0,'10','0','100','Serve 10 Sushi','Served 10 Sushi'),
  ('2','J',0,'20','0','200','Serve 20 Milk Shake','Served 20 Milk Shake'),
  ('3','RFSU',0,'30','0','300','Serve 30 Sushi with Soy Sauce','Served 30 Sushi with Soy Sauce'),
  ('4','RVS',0,'40','0','400','Serve 40 Veg Sushi','Served 40 Veg Sushi'),
  ('5','MN',0,'50','0','500','Serve 50 Ramen','Served 50 Ramen'),
  ('6','RVSU',0,'60','0','600','Serve 60 Veg Sushi with Soy Sauce','Served 60 Veg Sushi with Soy Sauce'),
  ('7','MNP',0,'70','0','700','Serve 70 Ramen with Pork','Served 70 Ramen with Pork'),
  ('8','RFSG',0,'80','0','800','Serve 80 Sushi with Ginger','Served 80 Sushi with Ginger'),
  ('9','MNE',0,'90','0','900','Serve 90 Ramen with Egg','Served 90 Ramen with Egg'),
  ('10','MNPLE',0,'100','0','1000','Serve 100 Ramen with Pork, Leaf and Egg','Served 100 Ramen with Pork, Leaf and Egg');
