/*
 * Holds one connection's receive state: its socket, a 16 MiB read buffer reused on each receive,
 * text carried across reads, and a MessageDispatcher.
 */
using System.Net.Sockets;
using System.Text;

namespace norrotix.OnsitePaymentClient {
	public class StateObject {
		// Buffer Size
		public const int BUFFER_SIZE = 16_777_216;
		public MessageDispatcher mdDispatcher = new();
		public Socket workSocket = null;

		public byte[] buffer = new byte[BUFFER_SIZE];

		// Payload
		public StringBuilder sb = new StringBuilder();

		public StateObject() {
			Program.logger.Information("OnSitePaymentClient: Creating SateObject");
		}
	}
}
