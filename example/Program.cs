using System;
using EvreTro.ConnectDataBase;
using EvreTro.GetDevice;

// dotnet run --project example                  prints MAC, CPU id, hard disk id and machine number
// dotnet run --project example -- "SQL"         runs the statement
// dotnet run --project example -- "SQL" COLUMN  prints that column of the last row
if (args.Length == 0)
{
    Console.WriteLine(HardDevice.GetMAC());
    Console.WriteLine(HardDevice.getCpu());
    Console.WriteLine(HardDevice.GetHardDiskID());
    Console.WriteLine(HardDevice.GetMNum());
    return;
}
if (args.Length == 2)
{
    Console.WriteLine(MySqlClass.get_data(args[0], args[1]));
}
else
{
    MySqlClass.get_excute(args[0]);
}
MySqlClass.mysql_close();
