/*
 * Background loop that joins raw received chunks into complete lines and passes them to
 * UnitySocket.Process every 10 ms.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;


namespace LSocket
{
	class ParseThread {
		private UnitySocket socket;
		private string ELS_READ_BUFFER;
		
		public ParseThread(UnitySocket socket) {
			this.socket = socket;
			ELS_READ_BUFFER = string.Empty;
		}
		
		public void Run() {
			while (socket != null && socket.mSocket != null) {
				Thread.Sleep(10);
				try {
					while( socket.queueMsgReceived.Count > 0 ) {
						string msg;
						lock (socket.queueMsgReceived) msg = socket.queueMsgReceived.Dequeue();
						ELS_READ_BUFFER = ELS_READ_BUFFER + msg;
						// Processing waits until the buffer ends in a newline, so a line split
						// across receives waits for its remainder.
						if( ELS_READ_BUFFER[ELS_READ_BUFFER.Length - 1] == '\n' ) {
							ELS_READ_BUFFER = socket.Process(ELS_READ_BUFFER);
						}
					}
		        }
				catch (Exception ex) {
					MonoBehaviour.print(ex.ToString());
				}
			}
		}
	}
}
