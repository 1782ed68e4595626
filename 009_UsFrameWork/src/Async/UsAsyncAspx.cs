using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Us.FrameWork.Async
{
    /// <summary>
    /// 处理UI页面显示异步线程非阻塞非程序任务
    /// </summary>
    public class UsAsyncAspx
    {
        public UsAsyncObject UsObj;//异步传入参数

        //异步委托函数定义
        private UsEndEventHandler UsEndEvent;
        private UsDelegateMethod usDelegate;

        /// <summary>
        ///异步开始事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="cb"></param>
        /// <param name="extraData"></param>
        /// <returns></returns>
        public IAsyncResult OnBegin(Object sender, EventArgs e,AsyncCallback cb, Object extraData)
        {
            // extraData is the delegate given to PageAsyncTask in StartDelege. It is kept in a
            // field so OnEnd and OnTimeout can end the call on it.
            usDelegate = (UsDelegateMethod)extraData;
            IAsyncResult ar = usDelegate.BeginInvoke(this.UsObj, cb, usDelegate);
            return ar;
        }
        /// <summary>
        /// 异步结束事件
        /// </summary>
        /// <param name="ar"></param>
        public void OnEnd(IAsyncResult ar)
        {
            // The end handler always receives a non-null object, even when the method returns
            // null.
            UsAsyncObject usObject = new UsAsyncObject();
            object obj = usDelegate.EndInvoke(ar);
            if (obj != null)
            {
                usObject = (UsAsyncObject)obj;
            }
            UsEndEvent(ar, usObject);
        }
        /// <summary>
        /// 异步超时事件
        /// </summary>
        /// <param name="ar"></param>
        public void OnTimeout(IAsyncResult ar)
        {
            UsAsyncObject usObject = new UsAsyncObject();
            // EndInvoke waits for the delegate to finish, so the timeout path still blocks for the
            // result and reports it the same way as OnEnd.
            object obj = usDelegate.EndInvoke(ar);
            if (obj != null)
            {
                usObject = (UsAsyncObject)obj;
            }
            UsEndEvent(ar, usObject);
        }
        /// <summary>
        ///执行 
        /// </summary>
        /// <param name="Page"></param>
        /// <param name="EndHandler"></param>
        /// <param name="d"></param>
        /// <param name="_HCrt"></param>
        public void StartDelege(Page Page, UsEndEventHandler EndHandler, UsDelegateMethod d, HttpContext _HCrt)
        {
            // The work item carries its own request's context: the worker thread runs the method
            // with HttpContext.Current set to it, so UsMapPath maps paths for this request.
            UsDelegateMethod dWork = d;
            d = delegate(UsAsyncObject obj) { HttpContext.Current = _HCrt; try { return dWork(obj); } finally { HttpContext.Current = null; } };//记录异步上下文

            this.UsEndEvent = EndHandler;//异步委托方法

            PageAsyncTask task = new PageAsyncTask(
                            new BeginEventHandler(this.OnBegin),
                            new EndEventHandler(this.OnEnd),
                            new EndEventHandler(this.OnTimeout),
                            d
                          );
            Page.RegisterAsyncTask(task);
            // Runs the task now and blocks until it ends, instead of waiting for the page's own
            // async stage.
            Page.ExecuteRegisteredAsyncTasks();//执行异步语句
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public UsAsyncAspx()
        {
            // OnBegin passes UsObj to the delegate, so it is never null unless replaced.
            this.UsObj = new UsAsyncObject();
        }
    }
}
