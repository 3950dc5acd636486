/*
 * Declares Result, which exposes a Status, and a callback interface that receives results
 * constrained to Result.
 */
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result
    {
        Status getStatus ();
    }

    public interface ResultCallback<R> where R : Result
    {
        void onResult (R arg_Result_1);
    }
}
