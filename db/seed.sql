INSERT INTO tbl_emp (emp_id, emp_fname, emp_email, emp_supervisor_l1, Emp_supervisor_name) VALUES
    (1, 'Anna', 'anna@example.com', NULL, NULL),
    (2, 'Tariq', 'tariq@example.com', NULL, NULL),
    (3, 'Elias', 'elias@example.com', 'tariq@example.com', 'Tariq')
GO
INSERT INTO tbl_Emp_Job_Det (Emp_ID, Jb_Email) VALUES
    (1, 'anna@example.com'),
    (2, 'tariq@example.com'),
    (3, 'elias@example.com')
GO
-- Passwords anna123, tariq123 and elias123, kept as ChangePassword.HashPassword makes them
INSERT INTO tbl_employee_cred (UserId, Password, OBTATIA_id, type) VALUES
    ('anna', 'ONC2cagsFlj015lbw1CTpExs+oJKi3zPRri2u9zNHko=', 1, 'ADMIN'),
    ('tariq', 'STP4rZi5GMNKKYre09N7MqYdxxtM4QkBhLrarD9xZyQ=', 2, 'TEAM LEADER'),
    ('elias', 'Q6089a4z6NJbbczFKhka2e+uxveNEwj6B/rk0jqA+Ro=', 3, 'EMPLOYEE')
GO
