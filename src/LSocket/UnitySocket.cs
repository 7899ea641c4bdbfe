/*
 * TCP link to the server served by two background threads. ReceiveThread queues raw chunks, and
 * ParseThread joins them and calls Process, which decrypts each line into queueMsgParsed for
 * GameManger.Update. Each queue is locked on itself around every Enqueue and Dequeue. Reset must
 * run before Send, because it creates mSocket and starts the threads.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using System.Net;
using System.Threading;

namespace LSocket
{
	public class UnitySocket {
		public 		Socket 			mSocket;
		/// <summary>
		/// Set to 0 after a successful Reset and -10 when connecting fails. ReceiveThread sets it
		/// to -20 once the connection closes or a receive fails.
		/// </summary>
		public 		int 			nLastError;
		public 		Queue<string> 	queueMsgReceived;
		public 		Queue<string> 	queueMsgParsed;

		public 		Thread 			rt;
		private 	ReceiveThread 	recvThread;

		public 		Thread 			pt;
		private 	ParseThread 	parseThread;
		
		public UnitySocket() {
			queueMsgReceived = new Queue<string>();
			queueMsgParsed = new Queue<string>();
		}

		/// <summary>
		/// Close runs first, so the old threads and socket are gone. The threads start only after
		/// Connect succeeds, and a failed Connect leaves mSocket as a new, unconnected socket.
		/// </summary>
		public void Reset() {
			
			Close();
			
			mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			
			try {
				IPAddress ipAddress = IPAddress.Parse(GameManger.Instance.SERVERIP);
				IPEndPoint ipEnd = new IPEndPoint(ipAddress, GameManger.Instance.SERVERPORT);
				mSocket.Connect(ipEnd);
				
				recvThread = new ReceiveThread(this);
				rt = new Thread(new ThreadStart(recvThread.Run));
				rt.Start();

				parseThread = new ParseThread(this);
				pt = new Thread(new ThreadStart(parseThread.Run));
				pt.Start();

				nLastError = 0;
			} catch(Exception e){
				nLastError = -10;
				MonoBehaviour.print(e.ToString());
			}    
		}
		
		/// <summary>
		/// Threads are aborted before the socket closes. ReceiveThread does not set nLastError on
		/// the resulting ThreadAbortException.
		/// </summary>
		public void Close(){
			if( mSocket != null ) {
				if( pt != null ) pt.Abort();
				if( rt != null ) rt.Abort();
				mSocket.Close();			
			}
			mSocket = null;
		}
		
		/// <summary>
		/// Returns the byte count from Socket.Send, or -400 if encrypting or sending throws. The
		/// trailing newline is what the receiving side splits on.
		/// </summary>
		public int Send(string stString) {
			int nReturn = -200;
			
			try {
				Debug.Log(">> " + API.SplitString(stString, 1, '|'));
				stString = CAPI_EncryptString(stString, GameManger.Instance.globalInfo.KEY);
				stString = stString + "\n";
				
				nReturn = -300;
				
				byte[] data = Encoding.ASCII.GetBytes(stString);
				nReturn = mSocket.Send(data);
			} catch(Exception e){
				nReturn = -400;
				MonoBehaviour.print(e.ToString());
			}   
			
			return nReturn;
		}
		
		/// <summary>
		/// Splits on newlines, trims and decrypts each line, then queues it; lines that fail
		/// decryption come back empty and are skipped. After a line starting with "LoginKey", this
		/// thread sleeps one second. The method always returns empty.
		/// </summary>
		public string Process(String stPacket) {
			
			string stSubPacket = string.Empty;			
			stPacket = stPacket.Trim();
			
			while (stPacket != string.Empty) {		
				int itPos = stPacket.IndexOf('\n');
								
				if (itPos >= 0) {
					stSubPacket = stPacket.Substring(0, itPos);
					stPacket = stPacket.Substring(itPos+1, stPacket.Length-itPos-1);
					stSubPacket = stSubPacket.Trim();
					stPacket = stPacket.Trim();					
				} else {
					stSubPacket = stPacket;
					stSubPacket = stSubPacket.Trim();
					stPacket = string.Empty;					
				}
				
				stSubPacket = CAPI_DecryptString(stSubPacket, GameManger.Instance.globalInfo.KEY);

				if (stSubPacket == string.Empty) {
					continue;
				}

				lock (queueMsgParsed) queueMsgParsed.Enqueue(stSubPacket);

				if( stSubPacket.StartsWith("LoginKey") ) {
					Thread.Sleep(1000);
				}
			}	
			
			return stPacket;
		}
		
		
		/// <summary>
		/// Sums the key's char codes into iKeyValue, XORs each byte with the low byte of that sum,
		/// and writes each nibble as a char from the table chosen by iKeyValue % 3. Example: a sum
		/// of 700 picks table 1, and 0x41 ^ 0xBC = 0xFD, written as entries 15 and 13. The output
		/// is prefixed with "#" and a check char equal to (sum of output codes) % 25 + 65.
		/// </summary>
		public string CAPI_EncryptString(string stOriginal, string stKey) {
			string 		stReturn = string.Empty;
			byte[] 		baOriginalBytes;
			
			int 		i, j, k;
			int 		iAny;
			int 		iKeyValue = 0;
			string[] 	stTable = new string[] { "B[ME_)HD@CP0(G-.", "QWT2AK7I4ONUX9-.", "5FLSY]1R6VJ3Z8-." };
			
			for (i=0; i<stKey.Length; i++) {
				iKeyValue += System.Convert.ToByte(stKey[i]);
			}
			
			Encoding euckr = Encoding.GetEncoding(51949);
			baOriginalBytes = euckr.GetBytes(stOriginal);
			
			for (i=0; i<baOriginalBytes.Length; i++) {
				iAny = System.Convert.ToByte(baOriginalBytes[i]);
				iAny = (iAny ^ iKeyValue) & 0xff;
				
				j = iAny >> 4;
				k = iAny & 0x0f;
				
				stReturn = stReturn + System.Convert.ToChar(stTable[iKeyValue % 3][j] % 128) + System.Convert.ToChar(stTable[iKeyValue % 3][k] % 128);
			}
			
			int Check = 0;
			for( i = 0; i < stReturn.Length; i++ ) {
				Check += System.Convert.ToByte(stReturn[i]);
			}
			Check = Check % 25 + 65;
			char[] charCheck = new char[2];
			charCheck[0] = (char)Check;
			string sCheck = charCheck[0].ToString();

			stReturn = "#"+ sCheck + stReturn;
			return stReturn;	
		}

		/// <summary>
		/// Reverses CAPI_EncryptString. The '#' and the check char must match, and then each char
		/// pair is looked up in the same table and XORed back.
		/// </summary>
		public string CAPI_DecryptString(string stOriginal, string stKey) {
			string stReturn = string.Empty;

			int i;
			int iKeyValue = 0;
			string[] stTable = new string[] { "B[ME_)HD@CP0(G-.", "QWT2AK7I4ONUX9-.", "5FLSY]1R6VJ3Z8-." };

			if (stOriginal.Substring(0, 1) != "#") {
				return string.Empty;				
			}

			int Check = 0;
			for( i = 2; i < stOriginal.Length; i++ ) {
				Check += System.Convert.ToByte(stOriginal[i]);
			}
			Check = Check % 25 + 65;

			char[] charCheck = new char[2];
			charCheck[0] = (char)Check;
			string sCheck = charCheck[0].ToString();
			if( stOriginal.Substring(1, 1) != sCheck ) {
				return string.Empty;
			}

			for (i=0; i<stKey.Length; i++) {
				iKeyValue += System.Convert.ToByte(stKey[i]);
			}
			byte[] chaOriginalBytes = new byte[(stOriginal.Length - 2) / 2];

			int result_count = 0;
			// An odd-length body or any other failure in this block returns empty, and Process
			// drops empty results.
			try {
				for (i=2; i<stOriginal.Length; i+=2) {
					int a = stTable[iKeyValue % 3].IndexOf(stOriginal[i]);
					int b = stTable[iKeyValue % 3].IndexOf(stOriginal[i + 1]);
					chaOriginalBytes[result_count] = (byte)((((a << 4) + b) ^ iKeyValue) % 256);
					result_count++;

				}
				Encoding euckr = Encoding.GetEncoding(51949);
				stReturn = euckr.GetString(chaOriginalBytes);
				
			} catch {				
				return string.Empty;
			}
			
			return stReturn;	
		}
		
	}
}
