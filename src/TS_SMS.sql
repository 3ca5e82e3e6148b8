Create Table Inbox (ID int, Mobile_Number nvarchar(20), Receive_Date nvarchar(50), Message_Text nvarchar(1000));
Create Table Sent_Item (ID int, CustomerID nvarchar(50), Mobile_Number nvarchar(20), Message nvarchar(1000), Sent_Number_Try nvarchar(10), Send_Status int, Sms_Index int, Send_Date nvarchar(50), Delivery_Status int, Auto_Send int);
Create Table Outbox_High_Auto (CustomerID nvarchar(50), Mobile_Number nvarchar(20), Message nvarchar(1000), Send_Number_Try int);
Create Table Outbox_Low_Auto (CustomerID nvarchar(50), Mobile_Number nvarchar(20), Message nvarchar(1000), Send_Number_Try int);
Create Table Outbox_Normal_Auto (CustomerID nvarchar(50), Mobile_Number nvarchar(20), Message nvarchar(1000), Send_Number_Try int);
Create Table Panel_Setting (UserName nvarchar(50), Password nvarchar(50), SenderNo nvarchar(20), Receive int);
Insert Into Panel_Setting (UserName, Password, SenderNo, Receive) Values ('', '', '', 0);
Create Table Gsm_Port_Setting (AutoOpen int);
Insert Into Gsm_Port_Setting (AutoOpen) Values (0);
