// Stand-in for the ad service (UnityEngine.Advertisements): no ad network here. An ad is ready
// unless a test clears ready; Show records the showing and reports what the viewer did: Finished,
// unless a test sets viewerResult to Skipped or Failed.
using System;

namespace UnityEngine.Advertisements {

    public enum ShowResult {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement {

        public static ShowResult viewerResult = ShowResult.Finished;
        public static int shownCount;
        public static bool ready = true;

        internal static void Reset() {
            viewerResult = ShowResult.Finished;
            shownCount = 0;
            ready = true;
        }

        public static bool IsReady() {
            return ready;
        }

        public static void Show(ShowOptions options) {
            shownCount++;
            if (options != null && options.resultCallback != null) {
                options.resultCallback(viewerResult);
            }
        }
    }
}
