using System;
using System.Collections.Generic;
using System.Timers;

namespace GameEx
{
    /// <summary>
    /// Represents a timed event that runs repeatedly,
    /// each time after a random delay within a set timeframe
    /// </summary>
    public class RandomEvent
    {
        #region declarations
        public delegate void EventCompleteHandler();
        public event EventCompleteHandler OnEventComplete;

        public List<string> Items;
        public bool Enabled = true;

        Timer m_timer = null;
        public int m_secs = 300;
        #endregion

        public RandomEvent()
        {
            Items = new List<string>();
            m_timer = new Timer();
            m_timer.Elapsed += new ElapsedEventHandler(m_timer_Elapsed);
        }

        /// <summary>
        /// With no SynchronizingObject this runs on a thread-pool thread, so handlers that touch
        /// Windows Forms controls must marshal to the UI thread.
        /// </summary>
        void m_timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (OnEventComplete != null)
                OnEventComplete();

            // reset interval so a new random time is used
            m_timer.Interval = Global.Random.Next(m_secs * 1000) + 1;
        }

        /// <summary>
        /// Start the event
        /// </summary>
        public void Start()
        {
            // The delay is in milliseconds, from 1 (a timer interval must be positive) up to m_secs*1000;
            // the default 300 gives at most 300,000 ms. Random.Next throws if Secs is negative.
            m_timer.Interval = Global.Random.Next(m_secs * 1000) + 1;            
            m_timer.Start();
        }

        /// <summary>
        /// Stop the event
        /// </summary>
        public void Stop()
        {
            m_timer.Stop();
        }
        
        /// <summary>
        /// Returns a random string from Items 
        /// </summary>
        public string GetRandomItem()
        {
            if (Items.Count == 0)
                return null;
            else
                return Items[Global.Random.Next(Items.Count)];
        }

        #region ToString, FromString
        /// <summary>
        /// Returns a comma separated string (good for INI files)
        /// </summary>
        public override string ToString()
        {
            return string.Join(",", Items.ToArray());
        }

        /// <summary>
        /// Breaks down a comma separated string (good for INI files)
        /// </summary>
        public void FromString(string strItems)
        {
            if (string.IsNullOrEmpty(strItems))
                return;

            // Empty entries are dropped, and items are added to any already present, so a second
            // call duplicates them.
            string[] arrItems = strItems.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < arrItems.Length; i++)
            {
                Items.Add(arrItems[i]);
            }
        }
        #endregion
        
        public int Secs
        {
            get { return m_secs; }
            // The new value takes effect at the next Start or the next elapsed event.
            set { m_secs = value; }
        }
        
    }   // class
}
