CREATE TABLE shippers (shipperid serial PRIMARY KEY, companyname varchar(40) NOT NULL, phone varchar(24));
