/*
 * Runs a UsDelegateMethod on a thread-pool thread through the delegate's BeginInvoke, passing
 * UsObj as its argument, and reports completion through OnSystemEvent. UsStartDelegate starts the
 * call and hands the delegate itself over as the async state. UsDelegateCallBack later reads that
 * delegate back, calls EndInvoke, wraps the returned UsAsyncObject in UsSystemEventArgs and raises
 * the event with state Finish. Set UsObj before UsStartDelegate, and attach handlers before the
 * work finishes, because the callback looks for subscribers only when it runs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using System.Threading;

namespace Us.FrameWork.Async
{
    /// <summary>
    /// 处理非阻塞非程序任务
    /// 通过Handler更新显示当前通讯进度状态
    /// 非阻塞非UI主程序通讯类
    /// 调用委托事件异步操作
    /// </summary>
    public class UsAsync
    {
        public UsAsyncObject UsObj;//异步传入参数

        /// <summary>
        /// Backing delegate for OnSystemEvent; it stays null while nobody subscribes, and then
        /// UsDelegateCallBack does nothing at all.
        /// </summary>
        private OnSystemEventHandler _onSystemEvent;//异步委托

        #region 构造函数
        public UsAsync()
        {
        }
        /// <summary>
        //无需处理增加系统对象自动垃圾收集
        /// </summary>
        private void Close()
        {
        }
        #endregion

        public event OnSystemEventHandler OnSystemEvent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Lock-free add: take a snapshot, build the combined list and store it only if the
                // field still holds the snapshot. CompareExchange returns what it found, so a
                // mismatch means another thread changed the field, and the loop retries with that
                // newer value.
                OnSystemEventHandler onSystemEventHandler = this._onSystemEvent;
                OnSystemEventHandler onSystemEventHandler2;
                do
                {
                    onSystemEventHandler2 = onSystemEventHandler;
                    OnSystemEventHandler value2 = (OnSystemEventHandler) Delegate.Combine(onSystemEventHandler2, value);
                    onSystemEventHandler = Interlocked.CompareExchange<OnSystemEventHandler>(ref this._onSystemEvent, value2, onSystemEventHandler2);
                }
                while (onSystemEventHandler != onSystemEventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                OnSystemEventHandler onSystemEventHandler = this._onSystemEvent;
                OnSystemEventHandler onSystemEventHandler2;
                do
                {
                    onSystemEventHandler2 = onSystemEventHandler;
                    // Same retry pattern as add; Delegate.Remove returns the list unchanged when
                    // value was never subscribed, and null once the last handler goes.
                    OnSystemEventHandler value2 = (OnSystemEventHandler) Delegate.Remove(onSystemEventHandler2, value);
                    onSystemEventHandler = Interlocked.CompareExchange<OnSystemEventHandler>(ref this._onSystemEvent, value2, onSystemEventHandler2);
                }
                while (onSystemEventHandler != onSystemEventHandler2);
            }
        }

        #region 异步委托方法
        /// <summary>
        //调用异步委托方法
        /// </summary>
        /// <param name="usMethod">委托方法</param>
        public void UsStartDelegate(UsDelegateMethod usMethod)
        {
            //开启异步线程
            usMethod.BeginInvoke(this.UsObj, new AsyncCallback(this.UsDelegateCallBack), usMethod);
        }
        /// <summary>
        //异步委托回调方法
        /// </summary>
        /// <param name="ar">对象</param>
        public void UsDelegateCallBack(IAsyncResult ar)
        {
            if (this._onSystemEvent != null)
            {
                UsDelegateMethod usDelegateMethod = (UsDelegateMethod)ar.AsyncState;
                object obj = usDelegateMethod.EndInvoke(ar);
                //对象
                UsSystemEventArgs usSystemEventArgs = new UsSystemEventArgs();
                if (obj != null)
                {
                    UsAsyncObject usObject = (UsAsyncObject)obj;
                    usSystemEventArgs.UsObject = usObject;
                }
                usSystemEventArgs.State = ENUMState.Finish;
                this._onSystemEvent(this, usSystemEventArgs);
            }
        }
        #endregion
    }
}
