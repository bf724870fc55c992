// Starts one hotel-system stand-in on 127.0.0.1: Hotel oracle|maestro <port> <setup.json>
using System.Text.Json;
using HotelReplacement;

// Any first argument other than oracle starts Maestro; Enter disposes it.
var setup = JsonSerializer.Deserialize<HotelSetup>(File.ReadAllText(args[2]), new JsonSerializerOptions { IncludeFields = true });
using IDisposable hotel = args[0] == "oracle" ? new OracleHotel(setup, int.Parse(args[1])) : new MaestroHotel(setup, int.Parse(args[1]));
Console.WriteLine($"{args[0]} hotel on 127.0.0.1:{args[1]}; Enter stops it.");
Console.ReadLine();
