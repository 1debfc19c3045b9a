// Stand-in for android.database's ICursor: rows of named columns in memory (what the media store returns).
using System;
using System.Collections.Generic;

namespace Android.Database
{
    public interface ICursor : Android.Runtime.IJavaObject
    {
        int Count { get; }
        bool IsClosed { get; }
        void Close();
        bool MoveToPosition(int position);
        int GetColumnIndexOrThrow(string columnName);
        int GetInt(int columnIndex);
        string GetString(int columnIndex);
    }

    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] _columns;
        readonly List<object[]> _rows = new List<object[]>();
        int _position = -1;

        public MatrixCursor(string[] columnNames) { _columns = columnNames; }
        public void AddRow(object[] columnValues) { _rows.Add(columnValues); }

        public int Count => _rows.Count;
        public bool IsClosed { get; private set; }
        public void Close() { IsClosed = true; }

        public bool MoveToPosition(int position)
        {
            _position = Math.Max(-1, Math.Min(position, _rows.Count));
            return _position >= 0 && _position < _rows.Count;
        }

        public int GetColumnIndexOrThrow(string columnName)
        {
            var index = Array.IndexOf(_columns, columnName);
            return index >= 0 ? index : throw new Java.Lang.IllegalArgumentException($"column '{columnName}' does not exist");
        }

        /// <summary>
        /// Off a row (before the first or past the last) this throws ArgumentOutOfRangeException
        /// from the list, where Android's MatrixCursor throws CursorIndexOutOfBoundsException.
        /// </summary>
        public int GetInt(int columnIndex) => Convert.ToInt32(_rows[_position][columnIndex]);
        public string GetString(int columnIndex) => _rows[_position][columnIndex]?.ToString();
    }
}
