using System.Text;
using System;
using System.Net.Sockets;
using System.Net;
using game.log;

namespace game.util
{
	public class SocketUtils
	{
		public SocketUtils()
		{
		}
		/// <summary>
		/// Tries each address DNS returns for the host and keeps the first socket that reports
		/// Connected.
		/// </summary>
		public static Socket ConnectSocket(String server, int port)
		{
			Socket s = null;
			IPHostEntry hostEntry = null;
			
			// Get host related information.
			try
			{
				hostEntry = Dns.GetHostEntry(server);
				
				// Loop through the AddressList to obtain the supported AddressFamily. This is to avoid
				// an exception that occurs when the host IP Address is not compatible with the address family
				// (typical in the IPv6 case).
				foreach(IPAddress address in hostEntry.AddressList)
				{
					IPEndPoint ipe = new IPEndPoint(address, port);
					Socket tempSocket = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
					try
					{
						tempSocket.Connect(ipe);
					}
					catch(SocketException ex)
					{
						Log.log(ex);
						tempSocket.Close();
						continue;
					}
					if(tempSocket.Connected)
					{
						s = tempSocket;
						break;
					}
				}
			}
			catch(Exception ex){Log.log(ex);}
				// If no resolved address gave a connection, server must be a literal IP address
				// here; IPAddress.Parse throws otherwise, and that exception is not caught.
				if(s == null)
				{
					IPEndPoint ipe = new IPEndPoint(IPAddress.Parse(server), port);
					s = new Socket(ipe.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
					s.Connect(server,port);
					if(s.Connected)
						return s;
				}
			
			return s;
		}
		
		public static string SocketSendReceive(String server, int port)
		{
			// Connection: Close asks the server to close after replying, which is what lets the
			// receive loop below end.
			String request = "GET / HTTP/1.1\r\nHost: " + server + 
				"\r\nConnection: Close\r\n\r\n";
			Byte[] bytesSent = Encoding.ASCII.GetBytes(request);
			Byte[] bytesReceived = new Byte[256];
			
			// Create a socket connection with the specified server and port.
			Socket s = ConnectSocket(server, port);
			
			// A null socket is reported as this text rather than as an exception.
			if (s == null)
				return ("Connection failed");
			
			// Send request to the server.
			s.Send(bytesSent, bytesSent.Length, 0);
			
			// Receive the server home page content.
			int bytes = 0;
			String page = "Default HTML page on " + server + ":\r\n";
			
			// The following will block until the page is transmitted.
			do
			{
				// Receive returns 0 only when the peer closes, so the loop reads until then, 256
				// bytes at a time.
				bytes = s.Receive(bytesReceived, bytesReceived.Length, 0);
				// Each chunk is decoded as ASCII on its own, so bytes outside ASCII do not come
				// through unchanged.
				page = page + Encoding.ASCII.GetString(bytesReceived, 0, bytes);
				
			}
			while (bytes > 0);
			
			s.Close();
			
			return page;
		}
	}
}
