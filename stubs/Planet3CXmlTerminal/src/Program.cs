// Starts the Planet3CXml terminal stand-in and its FE server: <terminal port> <FE server port>.
using var terminal = new Planet3CXmlTerminal.Terminal(int.Parse(args[0]), int.Parse(args[1]));
Console.WriteLine($"Terminal on 127.0.0.1:{terminal.Port}, FE server on {terminal.FeServer}");
await Task.Delay(Timeout.Infinite);
