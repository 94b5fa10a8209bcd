CREATE TABLE tbl_employee_cred (
    UserId varchar(100) NOT NULL,
    Password varchar(100) NOT NULL,
    OBTATIA_id int NOT NULL,
    type varchar(50) NULL,
    Last_Modified_By varchar(100) NULL,
    last_Modified_date datetime NULL
)
GO
CREATE TABLE tbl_emp (
    emp_id int NOT NULL PRIMARY KEY,
    emp_fname varchar(100) NULL,
    emp_email varchar(100) NULL,
    emp_supervisor_l1 varchar(100) NULL,
    Emp_supervisor_name varchar(100) NULL
)
GO
CREATE TABLE tbl_Emp_Job_Det (
    Emp_ID int NOT NULL,
    Jb_Email varchar(100) NULL
)
GO
CREATE TABLE tbl_leaves (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EmpID int NOT NULL,
    Leave_date datetime NULL,
    lastModified datetime NULL,
    Reason varchar(500) NULL,
    is_full int NULL,
    Leave_Type varchar(50) NULL,
    Location varchar(100) NULL,
    Days int NULL,
    Leave_Duration varchar(50) NULL,
    from_time varchar(20) NULL,
    to_time varchar(20) NULL,
    Total_Hrs varchar(20) NULL
)
GO
CREATE TABLE tbl_leave_request (
    ID int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    EmpID int NOT NULL,
    From_Date datetime NULL,
    To_date datetime NULL,
    Applie_date datetime NULL,
    Reason varchar(500) NULL,
    Leave_type varchar(50) NULL,
    Leave_duration varchar(50) NULL,
    Days int NULL,
    Location varchar(100) NULL,
    from_time varchar(20) NULL,
    to_time varchar(20) NULL,
    Total_Hrs varchar(20) NULL,
    Status varchar(20) NULL
)
GO
CREATE VIEW ve_leavedet AS
SELECT r.ID, e.emp_id, e.emp_fname AS [Name], e.emp_email AS Emp_Email, r.Applie_date AS [Applied Date],
       r.Leave_type AS [Leave Type], r.Location, r.From_Date AS [From Date], r.To_date AS [To Date],
       r.from_time AS [From Time], r.to_time AS [To Time], r.Total_Hrs AS [Total Hours],
       r.Leave_duration AS [Duration], r.Days, r.Reason, r.Status
FROM tbl_leave_request r
INNER JOIN tbl_emp e ON e.emp_id = r.EmpID
GO
