/*
 * Declares Result, which reports a Status, and ResultCallback, which receives one such result
 * through onResult.
 */
using Com.Google.Android.Gms.Common.Api;
using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result
	{
		Status getStatus();
	}
}

namespace Com.Google.Android.Gms.Common.Api
{
	public interface ResultCallback<R>
		where R : Result
	{
		void onResult(R result);
	}
}
