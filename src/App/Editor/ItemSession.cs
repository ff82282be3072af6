/*
 * Converts a RowSet into a flat list of SessionItem entries and back. Only the Payload type tells
 * the two kinds of item apart: a string payload marks a header field, while a record item stores
 * its Fields array, or null. GetContext walks the list in order and sends string payloads to
 * Header and everything else, through GetInfo, to Records. This means header items placed among
 * records still end up in the header. GetItem and FindItemIndex look up items by position or by
 * ToString text, and after Dispose drops the list they return null or -1.
 */
using ELLEVIK.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace App.Editor
{
    /// <summary>
    /// Holds one item per header field followed by one per non-null data record; GetContext turns
    /// the header items back into the header.
    /// </summary>
    public class ItemSession : IDisposable
    {
        /// <summary>
        /// Public and mutable; Dispose sets it to null.
        /// </summary>
        public List<SessionItem> Items;

        private bool disposed;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ItemSession()
        {
            Items = new List<SessionItem>();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ItemSession(RowSet rows)
        {
            Items = new List<SessionItem>();

            // has header row
            if (rows.Header != null)
            {
                // Every header field becomes a header item; an empty header makes none.
                if (rows.Header.Length > 0)
                {
                    // Each field is taken whole, so "Col·legi" stays one item; a null field gives
                    // an empty name.
                    int index, count = rows.Header.Length;
                    for (index = 0; index < count; index++)
                    {
                        // The shift doubles the field position, so the fourth field (index 3) gets
                        // ordinal 6. The empty extra data is not carried back by GetContext.
                        SessionItem row = new SessionItem(rows.Header[index] ?? "", "", index << 1);
                        Items.Add(row);
                    }
                }
            }

            // data rows
            if (rows.Records != null)
            {
                int count = rows.Records.Length;
                for (int i = 0; i < count; i++)
                {
                    // Null records are skipped, so positions in Items can drift from record
                    // indexes in Records.
                    if (rows.Records[i] != null)
                    {
                        // A record whose Fields is null gets a null Payload and comes back from
                        // GetContext as a record with no fields.
                        SessionItem row = new SessionItem(rows.Records[i]);
                        Items.Add(row);
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RowSet GetContext()
        {
            RowSet rows = new RowSet();

            // Items is read without a null check, so calling this after Dispose throws.
            int count = Items.Count;
            for (int i = 0; i < count; i++)
            {
                SessionItem row = Items[i];
                RowRecord info = row.GetInfo();

                // Header items hold a single field name; each adds one field to the header, so a
                // session built without a header gives none back.
                if (row.Payload is string)
                {
                    // The header grows by one slot per header item. With no header items, Header
                    // stays null rather than becoming an empty array.
                    Array.Resize(ref rows.Header, rows.Header == null ? 1 : rows.Header.Length + 1);
                    rows.Header[rows.Header.Length - 1] = info.Fields[0];
                    continue;
                }

                // Records also stays null when there are no record items, so a RowSet whose
                // records were all null returns with null Records.
                if (rows.Records != null)
                {
                    Array.Resize(ref rows.Records, rows.Records.Length + 1);
                    rows.Records[rows.Records.Length - 1] = info;
                }
                else
                {
                    rows.Records = new RowRecord[1] { info };
                }
            }

            return rows;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SessionItem GetItem(int index)
        {
            // An out-of-range index or a disposed session gives null instead of an exception.
            if (Items == null || index < 0 || index >= Items.Count)
            {
                return null;
            }

            return Items[index];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int FindItemIndex(string text)
        {
            if (Items == null)
            {
                return -1;
            }

            // Matching uses ToString, so a record with fields {"a","b"} matches "a b", and so
            // would a header item named "a b". The first match wins.
            return Items.FindIndex(item => item != null && item.ToString() == text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);            
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            // Only the list reference is dropped; the SessionItems in it are not disposed here.
            if (disposing)
            {
                // disposing managed resources
                Items = null;          
            }

            // Later calls return early, so a second Dispose does nothing.
            disposed = true;
        }
    }

    public class SessionItem : IDisposable
    {
        public int Ordinal;
        public object Payload;
        public object Tag;

        private bool disposed;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SessionItem()
        {
            Ordinal = 0;
            Payload = null;
            Tag = null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SessionItem(RowRecord record)
        {
            Ordinal = record.Ordinal;
            Payload = record.Fields;
            Tag = record.XtraData;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SessionItem(string columnName, string xtraData, int ordinal)
        {
            Ordinal = ordinal;
            Payload = columnName;
            Tag = xtraData;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SessionItem(string columnName, string xtraData)
        {
            // The payload is a string, so GetContext treats an item built this way as a header
            // field.
            Ordinal = 0;
            Payload = columnName;
            Tag = xtraData;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Fields are joined with single spaces; a null element joins as empty text.
            string[] fields = Payload as string[];
            if (fields != null)
            {
                return string.Join(" ", fields);
            }

            return Payload != null ? Payload.ToString() : string.Empty;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RowRecord GetInfo()
        {
            string[] fields = Payload as string[];
            if (fields == null)
            {
                // A string payload becomes a one-element array, which GetContext reads as
                // Fields[0]. A null payload, as after Dispose, gives an empty array.
                fields = Payload != null ? new string[] { Payload.ToString() } : new string[0];
            }

            // A Tag that is not a string, including null, passes null as the extra data.
            return new RowRecord(Ordinal, fields, Tag as string);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);            
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // disposing managed resources
                Payload = null;
                // After this, ToString returns "" and GetInfo returns a record with no fields that
                // keeps Ordinal.
                Tag = null;
            }

            disposed = true;
        }
    }
}
