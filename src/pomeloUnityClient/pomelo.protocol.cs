/*
 * Builds a request string from a 5-byte header (the id in four big-endian bytes, then the route
 * length in one byte), the route characters as single bytes, and the JSON text appended last.
 */
using SimpleJson;
using System;
using System.Text;


namespace pomeloUnityClient
{
	public class Protocol{
		private const int HEADER=5;
		
		public static string encode(int id,string route,JsonObject jsonObject){
			// The length must fit the single header byte.
			if(route.Length>255){
				throw new ArgumentException("route maxlength is overflow");
			}
			byte[] byteArray=new byte[HEADER+route.Length];
			int offset=0;
			// For example, id 258 gives header bytes 0, 0, 1, 2.
			byteArray[offset++]=Convert.ToByte((id >> 24) & 0xFF);
			byteArray[offset++]=Convert.ToByte((id >> 16) & 0xFF);
			byteArray[offset++]=Convert.ToByte((id >> 8) & 0xFF);
			byteArray[offset++]=Convert.ToByte(id & 0xFF);
			byteArray[offset++]=Convert.ToByte(route.Length & 0xFF);
			
			char[] chars=route.ToCharArray();
			
			for(int i=0,l=chars.Length;i<l;i++){
				// A character above 255 makes Convert.ToByte throw.
				byteArray[offset++]=Convert.ToByte(chars[i]);
			}
			
			string body=string.Empty;
			try {
				// Code page 28591 maps each byte to one character; if it fails, only the JSON is
				// returned.
				body=Encoding.GetEncoding(28591).GetString(byteArray);
			}
			catch (Exception e) {
				Console.WriteLine(string.Format("Error in Encoding.GetEncoding(28591).GetString:{0}",e.Message));
			}

			return body+jsonObject.ToString();
		}
	}
}
