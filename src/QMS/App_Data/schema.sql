CREATE TABLE "NewsAlert" ("Id" serial PRIMARY KEY, "News" text, "Link" text, "Status" text, "detail" text);
CREATE TABLE "User" ("Id" serial PRIMARY KEY, "Name" text, "UserName" text, "Pin" text, "Email" text, "Phone" text, "Address" text, "Status" text, "Role" text, "gender" text);
CREATE TABLE "QFStudent" ("Id" serial PRIMARY KEY, "Question" text, "Ans" text, "status" text);
CREATE TABLE "QFTeacher" ("Id" serial PRIMARY KEY, "Question" text, "Ans" text, "status" text);
CREATE TABLE "QUIZF" ("Id" serial PRIMARY KEY, "Question" text, "Ans" text, "status" text);
CREATE TABLE "TchrEvalByStd" ("Id" serial PRIMARY KEY, "Teacher_Id" integer, "Teacher_Name" text, "Std_Id" integer, "ans1" integer, "ans2" integer, "ans3" integer, "ans4" integer, "ans5" integer, "ans6" integer, "ans7" integer, "ans8" integer, "ans9" integer, "ans10" integer, "results" integer);
CREATE TABLE "TchrByTchrEvaluation" ("Id" serial PRIMARY KEY, "TchrId_Evaluted" integer, "TchrName_Evaluated" text, "TchrId_EvaluatedBy" integer, "TchrName_EvaluatedBy" text, "ans1" integer, "ans2" integer, "ans3" integer, "ans4" integer, "ans5" integer, "results" integer);
INSERT INTO "User" ("Name", "UserName", "Pin", "Role") VALUES ('Admin', 'admin', 'AGYsbNZxpNBbdD0YRxKKEpn5uTDskDLQwZo1r9BbBUpp6H9bQHBOf5pSKz8wM72lyg==', 'admin');
