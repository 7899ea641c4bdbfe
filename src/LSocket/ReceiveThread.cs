using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

namespace LSocket
{
	class ReceiveThread {
		private UnitySocket socket;
		
		public ReceiveThread(UnitySocket socket) {
			this.socket = socket;
		}
		
		public void Run() {
			while (socket != null && socket.mSocket != null) {
				Thread.Sleep(5);
				try {
					byte[] bytes = new byte[1024];
					
					// Reads up to 1024 bytes, and a line may arrive in parts. ASCII decoding is
					// enough because the cipher output is ASCII.
					int bytesReceived = socket.mSocket.Receive(bytes);
					
					if (bytesReceived > 0) {
						string msg = Encoding.ASCII.GetString(bytes, 0, bytesReceived);
						lock (socket.queueMsgReceived) socket.queueMsgReceived.Enqueue(msg);
					} else {
						// The server closed the connection: receiving ends, and the socket records it.
						socket.nLastError = -20;
						break;
					}
		        }
				catch (Exception ex) {
					MonoBehaviour.print(ex.ToString());
					// A failed receive ends receiving too; an abort is Close's, which needs no record.
					if (!(ex is ThreadAbortException)) socket.nLastError = -20;
					break;
				}
			}
		}
	}
}
