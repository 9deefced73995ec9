using System.Collections.Generic;

using GSP.Base;

using GSP.Internal;


namespace GSP.Leaderboard
{
	public sealed class GSPScore : GSPObject
	{
		private const string keyForRank       = "rank";
		private const string keyForValue      = "value";
		private const string keyForPlayer     = "player";
		private const string keyForPlayedTime = "timestamp";


		#region getter/setter

		public int rank
		{
			get
			{
				// Unboxing cast, so "rank" must arrive boxed as int. value goes through Convert
				// and accepts any numeric type.
				return (int)getAttribute(keyForRank);
			}
		}
		
		public long value
		{
			get
			{
				return System.Convert.ToInt64(getAttribute(keyForValue));
			}
		}
		
		public GSPPlayer player
		{
			get
			{
				object playerRaw = getAttribute(keyForPlayer);
				// A new GSPPlayer is built on every read.
				return new GSPPlayer((Dictionary<string, object>)playerRaw);
			}
		}
		
		/// <summary>
		/// The division is on long, so milliseconds are dropped before the conversion: 12345678
		/// gives 12345.0.
		/// </summary>
		public double playedTime
		{
			get
			{
				// 1000으로 나누는건 Android 측에서 timestamp를 ms단위로 주기 때문.
				// 그리고 double로 변환해서 리턴하는 이유는 16.02.25 현재 Unity와 Native 코드 간의 연동시에 long 타입의 timestamp를 괜찮게 파싱해내지 못한다.
				return System.Convert.ToDouble((System.Convert.ToInt64(getAttribute(keyForPlayedTime)) / 1000));
			}
		}

		#endregion
		
		public GSPScore(Dictionary<string, object> dic) : base(dic)
		{
		}
	}
}
