/*
 * Serializable holder of one integer item type, zero by default, read and written through a
 * property.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ELLEVIK.Common;

namespace ELLEVIK.Common.Drag
{
    [Serializable]
    class saveInfo
    {
        private int _itemType = 0;
        public int itemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }

    }

}
