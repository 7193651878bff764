/*
 * Keeps a fixed-size, most-recent-first list of project file paths and stores it in application
 * settings. GetList loads the stored list. After that, each Program.FileChanged that has a file
 * moves that path to the front, and Remove drops one path. Every change raises MruListChanged and
 * then saves the whole array back to settings.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;

namespace Bradavex.IM.LongProf.UI
{
    class MruManager
    {
        const int capacity = 5;
        /// <summary>
        /// Static, so all instances share one array, and each constructor resets it to five empty
        /// slots.
        /// </summary>
        static string[] list;

        public event EventHandler MruListChanged;

        public MruManager()
        {
            Program.FileChanged += new EventHandler(Program_FileChanged);

            list = new string[capacity];
        }

        public void GetList()
        {
            getRegList();
            // Raising the change event here also writes the freshly loaded list straight back to
            // settings.
            onMruListChanged();
        }

        void Program_FileChanged(object sender, EventArgs e)
        {
            // Skipped when ProjectFile was cleared, since HasFile is then false.
            if (Program.HasFile)
            {
                insert(Program.ProjectFile);
                onMruListChanged();
            }
        }

        private void onMruListChanged()
        {
            if (MruListChanged != null)
            {
                MruListChanged(this, EventArgs.Empty);
            }

            writeRegList();
        }

        private void getRegList()
        {
            // Copies entries by position; slots past the stored count keep their current values,
            // which are null right after construction.
            var temp = Properties.Settings.Default.MruList.Cast<string>().ToArray();
            for (int i = 0; i < temp.Length; i++)
            {
                list[i] = temp[i];
            }
        }

        private void writeRegList()
        {
            StringCollection mru = new StringCollection();
            mru.AddRange(list);
            Properties.Settings.Default.MruList = mru;
            Properties.Settings.Default.Save();
        }

        private void insert(string value)
        {
            if (contains(value))
            {
                reorder(value);
            }
            else
            {
                add(value);
            }
        }

        void add(string value)
        {
            // Shifts every entry one slot back and drops the last: [A,B,C,D,E] plus F gives
            // [F,A,B,C,D].
            string[] temp = new string[capacity];
            temp[0] = value;
            for (int i = 0; i < capacity - 1; i++)
            {
                temp[i + 1] = list[i];
            }
            list = temp;
        }

        void reorder(string value)
        {
            if (list[0] == value) return;

            string[] temp = new string[capacity];
            temp[0] = value;

            // Moves the path to the front and keeps the order of the others: reorder(C) on
            // [A,B,C,D,E] gives [C,A,B,D,E].
            int index = getIndexOf(value);

            int j = 1;
            for (int i = 0; i < capacity; i++)
            {
                if (i != index)
                {
                    temp[j++] = list[i];
                }
            }

            list = temp;
        }

        public void Remove(string value)
        {
            // Later entries move up and the last slot becomes null: removing B from [A,B,C,D,E]
            // gives [A,C,D,E,null]. A value not in the list yields -1, so every entry stays in
            // place.
            int index = getIndexOf(value);

            string[] temp = new string[capacity];
            int j = 0;
            for (int i = 0; i < capacity; i++)
            {
                if (i != index)
                {
                    temp[j++] = list[i];
                }
            }

            list = temp;
            onMruListChanged();
        }

        private bool contains(string value)
        {
            foreach (string v in list)
            {
                if (v == value) return true;
            }

            return false;
        }

        private int getIndexOf(string value)
        {
            int i = 0;
            foreach (string v in list)
            {
                if (v == value) return i;
                i++;
            }

            return -1;
        }

        public string[] List
        {
            // Returns the current array itself; each change swaps in a new array, so a reference a
            // caller kept does not see later changes.
            get { return list; }
        }

        public int Capacity { get { return capacity; } }
    }
}
