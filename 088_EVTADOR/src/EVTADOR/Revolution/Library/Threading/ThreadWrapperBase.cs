using System;
using System.Threading;

namespace EVTADOR.Revolution.Library.Threading
{
    /// <summary>
    /// Runs OnStart once on its own thread and raises TaskCompleted on that same thread afterwards.
    /// </summary>
    public abstract class ThreadWrapperBase
    {
        
        // declare a delegate for our outer class to subscribe to
        public delegate void TaskCompletedEventHandler(object sender, TaskCompletedEventArgs args);

        private TaskCompletedEventHandler TaskCompletedEventHandlerDelegate;

        private bool _done = false;

        public readonly Thread Thread;

        public ThreadWrapperBase()
        {
            // The thread is created once and not started; Start may be called only once, a second
            // call throws.
            Thread = new Thread(RunThread);
        }

        private void RunThread()
        {
            // Done reads true only after OnStart returns normally; if it throws, Done stays false
            // and no event is raised.
            _done = false;
            OnStart();
            _done = true;
            // when done, raise the TaskCompleted event
            OnTaskCompleted(new TaskCompletedEventArgs(DateTime.Now));
        }

        public event TaskCompletedEventHandler TaskCompleted
        {
            add { TaskCompletedEventHandlerDelegate += value; }
            remove { TaskCompletedEventHandlerDelegate -= value; }
        }

        /// <summary>
        /// Handlers run on the worker thread, so a form must marshal to its own thread before
        /// touching controls.
        /// </summary>
        protected virtual void OnTaskCompleted(TaskCompletedEventArgs e)
        {
            // if I am a form on the other hand, then I want to call the delegate from the 
            // form's message loop thread. Use BeginInvoke on forms.
            if (TaskCompletedEventHandlerDelegate != null)
                TaskCompletedEventHandlerDelegate(this, e);
        }

        protected abstract void OnStart();

        public void Start()
        {
            Thread.Start();
        }

        public bool Done
        {
            get { return _done; }
        }

        // if you need to return a value, create your own custom EventArgs
        // Add more properties as needed.
        public class TaskCompletedEventArgs : EventArgs
        {
            /// <summary>
            /// Local time taken just after OnStart returned.
            /// </summary>
            public readonly DateTime endTime;
            public TaskCompletedEventArgs(DateTime endTime)
            {
                this.endTime = endTime;
            }
        }
    }


}
