/*
 * Turns file-system notifications under one or more directories into a single OnChangeEvent on one
 * shared instance. GetInstance lazily creates that instance. Each UsWatcherStrat call builds a
 * FileSystemWatcher for a path and filter, hooks OnChanged to its Changed, Created and Deleted
 * events, and keeps it in _watchers. OnChanged copies the change type, name and full path into
 * OnChangeEventArgs and raises OnChangeEvent. Handlers run on the watcher's callback threads, not
 * on the thread that started watching.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Us.FrameWork
{
    /// <summary>
    /// On文件事件变化事类
    /// </summary>
    public class OnChangeEventArgs : EventArgs
    {
        private WatcherChangeTypes changeType;
        private string fullPath;
        private string name;

        public WatcherChangeTypes ChangeType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.changeType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.changeType = value; }
        }
        public string FullPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.fullPath; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.fullPath = value; }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.name; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.name = value; }
        }
    }

    /// <summary>
    /// 监控当前根目录下所有文件的变化，并返回事件类
    /// This sample demonstrates changes of all file watched by create a 
    /// FileSystemWatcher instance and indicate the folder you wanna watch, 
    /// in addition you can specify the watch file type by Filter.
    /// </summary>
    public class UsFileWatcher
    {
        //-----start 变量定义-----
        private static UsFileWatcher _fileWatcher;
        /// <summary>
        /// Null until the first subscriber; OnChanged checks it, so notifications that arrive with
        /// no subscriber are dropped.
        /// </summary>
        private OnChangeEventHandler _onChange;//文件状态变化后的事件句柄
        private List<FileSystemWatcher> _watchers = new List<FileSystemWatcher>();//监控对象（保持引用，否则被回收后不再通知）
        //-----end-----

        #region 构造析构
        private UsFileWatcher()
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static UsFileWatcher GetInstance()
        {
            // The first call creates the instance and later calls return the stored one, so all
            // watchers and subscribers share it.
            if (_fileWatcher == null)
            {
                _fileWatcher = new UsFileWatcher();
            }
            return _fileWatcher;
        }
        #endregion

        #region 属性--onChange-----
        public event OnChangeEventHandler OnChangeEvent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                // Compare-and-swap retry: combine onto a snapshot and store it only if no other
                // thread replaced the field in between; otherwise retry with the value
                // CompareExchange returned.
                OnChangeEventHandler onChangeEventHandler = this._onChange;
                OnChangeEventHandler onChangeEventHandler2;
                do
                {
                    onChangeEventHandler2 = onChangeEventHandler;
                    OnChangeEventHandler value2 = (OnChangeEventHandler) Delegate.Combine(onChangeEventHandler2, value);
                    onChangeEventHandler = Interlocked.CompareExchange<OnChangeEventHandler>(ref this._onChange, value2, onChangeEventHandler2);
                }
                while (onChangeEventHandler != onChangeEventHandler2);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                OnChangeEventHandler onChangeEventHandler = this._onChange;
                OnChangeEventHandler onChangeEventHandler2;
                do
                {
                    onChangeEventHandler2 = onChangeEventHandler;
                    // Removing a handler that was never added leaves the list unchanged; removing
                    // the last one sets the field back to null.
                    OnChangeEventHandler value2 = (OnChangeEventHandler) Delegate.Remove(onChangeEventHandler2, value);
                    onChangeEventHandler = Interlocked.CompareExchange<OnChangeEventHandler>(ref this._onChange, value2, onChangeEventHandler2);
                }
                while (onChangeEventHandler != onChangeEventHandler2);
            }
        }
        #endregion

        #region 变化监控方法
        /// <summary>
        /// 主程序监控事件启动方法
        /// </summary>
        /// <param name="path">监控目录</param>
        /// <param name="filter">过滤文件类型</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UsFileWatcher UsWatcherStrat(string path, string filter)
        {
            //定义变化监控器
            FileSystemWatcher watcher = new FileSystemWatcher();
            watcher.Path = path;//指定监控路径
            // The filter is matched against file names, so "*.txt" reports changes to a.txt but
            // not to a.log.
            watcher.Filter = filter;//处理对象类型 test.txt ,*.txt,*.*  
            watcher.Changed += new FileSystemEventHandler(OnChanged);//加入变化处理对象
            watcher.Created += new FileSystemEventHandler(OnChanged);//加入变化处理对象
            watcher.Deleted += new FileSystemEventHandler(OnChanged);//加入变化处理对象
            watcher.EnableRaisingEvents = true;//启动监控
            // LastAccess is included, so merely reading a file can raise Changed where the file
            // system updates access times; one write often yields several Changed events.
            watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Attributes | NotifyFilters.Size | NotifyFilters.LastWrite | NotifyFilters.LastAccess | NotifyFilters.CreationTime | NotifyFilters.Security;
            // Subdirectories are watched too, so e.Name can be a relative path such as sub\a.txt.
            watcher.IncludeSubdirectories = true;//是否监控子目录
            // Each call appends one watcher, so calling twice for the same path and filter makes
            // each change arrive twice.
            _watchers.Add(watcher);
            // Returns the shared instance, the same object as this, so calls can be chained.
            return _fileWatcher;
        }
        /// <summary>
        /// 变化处理函数
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnChanged(Object source, FileSystemEventArgs e)
        {
            if (this._onChange != null)
            {
                OnChangeEventArgs _onChangeEventArgs = new OnChangeEventArgs();
                _onChangeEventArgs.ChangeType=e.ChangeType;
                _onChangeEventArgs.Name = e.Name;
                _onChangeEventArgs.FullPath=e.FullPath;
                this._onChange(this, _onChangeEventArgs);
            }
        }
        #endregion
    }
}
