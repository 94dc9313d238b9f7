-- Schema of the local database (SimpleSQL stand-in runs it when the database file is first made): the tables
-- DBManager reads and writes but never creates with CreateTable. Columns as TableTimestamp.cs and PinyinDay.cs declare them.
create table if not exists "TableTimestamp" (
  "TableName" varchar(140) primary key,
  "Timestamp" integer
);
create table if not exists "PinyinDay" (
  "Id" varchar(140),
  "IsCharge" varchar(140),
  "PyIds" varchar(140),
  "PcUrl" varchar(140),
  "AndroidUrl" varchar(140),
  "IosUrl" varchar(140),
  "Sort" varchar(140),
  "Version" varchar(140)
);
