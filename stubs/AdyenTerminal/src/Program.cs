// Starts the Adyen terminal stand-in: <port> <keyIdentifier> <passphrase> <status listener port>.
// Each line typed is sent to the status listener as a display notification event.
using Adyen.Security;

var key = new EncryptionCredentialDetails { KeyIdentifier = args[1], Password = args[2], KeyVersion = 1, AdyenCryptoVersion = 1 };
using var terminal = new AdyenTerminal.Terminal(int.Parse(args[0]), key, $"http://127.0.0.1:{args[3]}/DisplayNotifications/TerminalNotification");
while (Console.ReadLine() is { } line)
{
    await terminal.NotifyAsync(line);
}
