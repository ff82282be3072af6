using System;
using System.Collections.Generic;

namespace App.Editor
{
    public class UserProfile
    {
        private List<string> lines;

        private object syncRoot;

        /// <summary>
        /// Reports the number of stored lines, or 0 while the list has never been created.
        /// </summary>
        public int Priority
        {
            get
            {
                if (this.lines == null)
                {
                    return 0;
                }
                return this.lines.Count;
            }
        }

        public string Label
        {
            // Null only until the setter first runs; after any set, even with null, this returns a
            // string.
            get
            {
                if (this.lines == null)
                {
                    return null;
                }
                string text = "";
                // Every line gets a trailing NewLine, including the last. For ["a","b"] this gives
                // "a\r\nb\r\n".
                for (int i = 0; i <= this.lines.Count - 1; i++)
                {
                    text = text + this.lines[i] + Environment.NewLine;
                }
                return text;
            }
            set
            {
                if (this.lines == null)
                {
                    this.lines = new List<string>();
                }
                this.lines.Clear();
                // A null value leaves an empty list, so the getter then returns "" instead of
                // null.
                if (value == null)
                {
                    return;
                }
                // Splitting with None keeps empty entries, so "a\r\nb\r\n" becomes three lines
                // with a trailing "". A get/set round trip therefore grows the list by one line
                // each time.
                foreach (string line in value.Split(new string[]
                {
                    Environment.NewLine
                }, StringSplitOptions.None))
                {
                    this.lines.Add(line);
                }
            }
        }

        public UserProfile()
        {
        }

        public UserProfile(string label)
        {
        }

        public bool IsActive()
        {
            return false;
        }

        public bool IsLocked()
        {
            return true;
        }

        public bool IsVisible()
        {
            return true;
        }

        public bool IsReady()
        {
            return true;
        }

        public bool HasTag(string tag)
        {
            return true;
        }

        /// <summary>
        /// Unlike Priority, this has no null check and throws until Label has been set once.
        /// </summary>
        public int GetCount()
        {
            return this.lines.Count;
        }

        public QuestionSet Resolve(ExamFile file)
        {
            return null;
        }
    }
}
