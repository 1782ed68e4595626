/*
 * Event data holding a timestamp, message, ENUMState and a UsAsyncObject, which carries a string
 * key, a URL and any payload object.
 */
using System;

namespace Us.FrameWork.Async
{
    public class UsSystemEventArgs : EventArgs
    {
        public DateTime Date;
        public string sMessage;

        public UsAsyncObject UsObject;
        public ENUMState State;


        /// <summary>
        /// 初始化
        /// </summary>
        public UsSystemEventArgs()
        {
            // A new instance starts in Finish, not Start, and its UsObject and strings start
            // non-null.
            Date = DateTime.Now;
            State = ENUMState.Finish;
            UsObject = new UsAsyncObject();
        }
    }
    public class UsAsyncObject
    {
        public string sKeyID;
        public string sURL;

        public object oObject;
        public UsAsyncObject()
        {
            sKeyID = "";
            sURL = "";
        }
    }
}
