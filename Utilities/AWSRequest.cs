using Utilities;

namespace Utilities
{
	/// <summary>
	/// Class that takes care of timeouts for requests.
	/// </summary>
	public class AWSRequest
	{
		/// <summary>
		/// Cache entry for one request string and its reply.
		/// </summary>
		string i_request;
		string i_response;
		
		public AWSRequest(string request) {
			i_request = request;
		}
		
		public string Request {
			get {
				return i_request;
			}
		}
		
		public string Response {
			get {
				return i_response;
			}
		}
		
		/// <summary>
		/// Fetches the reply, then schedules removal from the request cache after 300000 ms, which
		/// is five minutes.
		/// </summary>
		public void ProcessRequest() {
			i_response = Communicator.getInstance().ExecuteAwsRequest(Request);
			
			// Timer removes the request from the request cache once, and is then disposed
			System.Timers.Timer timer = new System.Timers.Timer(300000);
			timer.AutoReset = false;
			timer.Elapsed += new System.Timers.ElapsedEventHandler(removeTimer_Elapsed);
			timer.Start();
		}
		
		private void removeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e){
			Communicator.getInstance().RemoveRequestFromCache(Request);
			((System.Timers.Timer)sender).Dispose();
		}
	}
}
