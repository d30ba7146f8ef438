using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace ConnectionLibrary
{
	public class TCPIP_Client
	{
		protected TcpClient Client;
		protected NetworkStream Stream;
		protected string Address;
		protected int Port;
		byte[] inputData = new byte[100];
		string remainder = "";


		//-------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="address">
		/// <para>IP address or host name</para>
		/// </param>
		/// <param name="port">
		/// <para>port to open on the other side</para>
		/// </param>
		public TCPIP_Client(string address, int port)
		{
			Address = address;
			Port = port;
		}

		//---------------------------------------------------------------
		/// <summary>
		/// Open a TCP/IP connection to the server on the supplied
		/// Address and Port.
		/// </summary>
		public virtual void Connect()
		{
			// When the connection fails, the caller gets an IOException and Stream stays null.
			try {
				Client = new TcpClient(Address, Port);
				Stream = Client.GetStream();
			}
			catch (SocketException x) { throw new IOException("Cannot connect to " + Address + ":" + Port, x); }
		}

		//--------------------------------------------------------------
		/// <summary>
		/// Close the connection just opened.
		/// </summary>
		public virtual void Disconnect()
		{
			if (Stream!=null)
				Stream.Close();
			if (Client!=null)
				Client.Close();
		}

		//--------------------------------------------------------------
		/// <summary>
		/// Receive up to n bytes of data over the TCP/IP op link and
		/// return it as a string.  Return null if anything bad happened.
		/// </summary>
		/// <returns>
		/// <para>response as a string, null if no response</para>
		/// </returns>
		public virtual string Recv()
		{
            try
            {
                // A single read returns at most the 100 byte buffer size; a zero count means the
                // peer closed the connection.
                int count = Stream.Read(inputData, 0, inputData.Length);
                if (count > 0)
                    return Encoding.ASCII.GetString(inputData, 0, count);
            }
            catch (System.IO.IOException) {}
            return null;
		}

		//--------------------------------------------------------------
		/// <summary>
		/// Transmit the string over the TCP/IP link supplied.
		/// </summary>
		/// <param name="text">
		/// <para>text to send</para>
		/// </param>
		public void SendLine(string text)
		{
			// Each line is terminated by a newline only, which is the delimiter RecvLine splits
			// on.
			Byte[] data = Encoding.ASCII.GetBytes(text+"\n");
			try
			{
                Stream.Write(data, 0, data.Length);
            }
            catch (System.IO.IOException)
            {
            }
		}

		//--------------------------------------------------------------
		/// <summary>
		/// Receive an ASCII string of bytes up to, but not including a
		/// newline character.
		/// </summary>
		/// <returns>
		/// <para>a <c>string</c> containing the ASCII characters received</para>
		/// </returns>
		public string RecvLine()
		{
			int index;
			// Reads continue until a newline is buffered, because a single Recv may return part of
			// a line or several lines.
			while ((index = remainder.IndexOf('\n')) < 0)
			{
				string more = Recv();
				// Text already buffered without a newline is kept in remainder, not returned, when
				// the link fails or closes.
				if (more==null)
					return null;
				remainder = remainder + more;
			}
			string result = remainder.Substring(0, index);
			// Everything after the newline is kept for the next call, so back-to-back lines from
			// one read are not lost.
			remainder = remainder.Substring(index + 1);
			// The Trim removes a carriage return left by CRLF line endings, along with any other
			// outer whitespace.
			return result.Trim();
		}
	};
}
