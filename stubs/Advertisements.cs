// Stand-in for Unity Ads: no video plays here. Show answers at once with Result, watched to the
// end unless a test sets another.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static ShowResult Result = ShowResult.Finished;

        public static void Show(string placementId, ShowOptions options) => options.resultCallback(Result);
    }
}
