// Stand-in for Android.Gms.Tasks (Google Play services tasks): a finished task and its listener.
namespace Android.Gms.Tasks
{
    public interface IOnCompleteListener
    {
        void OnComplete(Task task);
    }

    public class Task : Java.Lang.Object
    {
        public Task(bool isSuccessful, Java.Lang.Object result)
        {
            IsSuccessful = isSuccessful;
            Result = result;
        }

        public bool IsSuccessful { get; }

        public Java.Lang.Object Result { get; }

        /// <summary>
        /// The task is already complete, so the listener is told at once: through the calling
        /// thread's dispatcher (the activity's main thread) when it has one.
        /// </summary>
        public Task AddOnCompleteListener(Android.App.Activity activity, IOnCompleteListener listener)
        {
            var mainThread = System.Threading.SynchronizationContext.Current;
            if (mainThread == null)
            {
                listener.OnComplete(this);
            }
            else
            {
                mainThread.Post(_ => listener.OnComplete(this), null);
            }

            return this;
        }
    }
}
