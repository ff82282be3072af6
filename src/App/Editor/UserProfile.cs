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
        public int LineCount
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
                // Lines are joined with NewLine between them. For ["a","b"] this gives "a\r\nb".
                return string.Join(Environment.NewLine, this.lines);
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
                // with a trailing "". A get/set round trip gives back the same lines.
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
            this.Label = label;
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
        /// Like LineCount, this reports 0 until Label has been set once.
        /// </summary>
        public int GetCount()
        {
            return this.LineCount;
        }

        public QuestionSet Resolve(ExamFile file)
        {
            return null;
        }
    }
}
