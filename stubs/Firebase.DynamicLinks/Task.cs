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
    }
}
