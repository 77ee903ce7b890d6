-- OBSAVEX database schema, written for SQL Server. The first user is admin, password admin.

CREATE TABLE GSM_GATEWAY_MASTER (
    GATEWAY_ID INT IDENTITY(1,1) PRIMARY KEY,
    GATEWAY_NAME VARCHAR(100),
    GATEWAY_IP VARCHAR(100),
    GATEWAY_PORT INT,
    GSM_User_Id VARCHAR(50),
    GSM_PASS VARCHAR(50),
    NO_Of_Retry INT,
    GENERATE_LOG BIT,
    TOTAL_SIM INT,
    Active_Gateway BIT,
    time_stamp ROWVERSION
);

CREATE TABLE GSM_SIM_MASTER (
    SIM_ID INT IDENTITY(1,1) PRIMARY KEY,
    SIM_No INT,
    GATEWAY_ID INT,
    Serial_No INT,
    SIM_DESC VARCHAR(200),
    Auto_Reply_SMS VARCHAR(2000),
    SMS_API VARCHAR(2000),
    time_stamp ROWVERSION
);

CREATE TABLE GSM_outgoing (
    GSM_Outgoing_Id INT IDENTITY(1,1) PRIMARY KEY,
    Mobile_No VARCHAR(50),
    SIM_No INT,
    Send_Time DATETIME,
    SMS_Content VARCHAR(4000),
    Status BIT,
    No_of_Retry INT,
    Queue_Status INT
);

CREATE TABLE GSM_Incomming (
    GSM_Incomming_ID INT IDENTITY(1,1) PRIMARY KEY,
    SIM_No INT,
    Sender_Mobile_No VARCHAR(50),
    Receive_Time DATETIME,
    Index_No INT,
    Total_Index INT,
    SMS_Content VARCHAR(4000),
    SMS_ID VARCHAR(50),
    Gateway_ID INT,
    GSMAPIStatus VARCHAR(8000)
);

CREATE TABLE GSM_USER_Group_Master (
    Group_Id INT IDENTITY(1,1) PRIMARY KEY,
    Group_Name VARCHAR(100),
    time_stamp ROWVERSION
);

CREATE TABLE GSM_Address_Book (
    Address_Book_Id INT IDENTITY(1,1) PRIMARY KEY,
    Contact_Name VARCHAR(100),
    Mobile_1 VARCHAR(50),
    Mobile_2 VARCHAR(50),
    Group_id INT,
    time_stamp ROWVERSION
);

CREATE TABLE User_Log (
    Log_Id INT IDENTITY(1,1) PRIMARY KEY,
    Log_Date DATETIME,
    User_Id INT,
    Log_Desc VARCHAR(500)
);

CREATE TABLE User_Master (
    User_Id INT IDENTITY(1,1) PRIMARY KEY,
    User_Name VARCHAR(50),
    Password VARCHAR(50)
);

INSERT INTO User_Master (User_Name, Password) VALUES ('admin', 'admin');
