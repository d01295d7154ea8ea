// NGUI stand-in: EventDelegate, a callback kept in the lists that NGUI controls fire
// (onChange, onSubmit, onClick, onFinished).
using System.Collections.Generic;

public partial class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;
    public bool oneShot;

    public EventDelegate(Callback call) { mCallback = call; }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            var del = list[i];
            if (del == null) { list.RemoveAt(i); continue; }
            // An exception from a callback leaves the loop and reaches the caller; NGUI's Execute
            // catches and logs it, then goes on with the rest of the list.
            del.Execute();
            if (i >= list.Count) break;
            if (list[i] != del) continue;
            if (del.oneShot) { list.RemoveAt(i); continue; }
            ++i;
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        if (list == null) return null;
        foreach (var d in list)
            if (d != null && d.mCallback != null && d.mCallback.Equals(callback)) return d;
        var ed = new EventDelegate(callback) { oneShot = oneShot };
        list.Add(ed);
        return ed;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; ++i)
            if (list[i] != null && list[i].mCallback != null && list[i].mCallback.Equals(callback)) { list.RemoveAt(i); return true; }
        return false;
    }
}
