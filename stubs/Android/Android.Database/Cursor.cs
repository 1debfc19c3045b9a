// Stand-in for android.database's ICursor: rows of named columns in memory (what the media store returns).
using System;
using System.Collections.Generic;

namespace Android.Database
{
    public interface ICursor : Android.Runtime.IJavaObject
    {
        int Count { get; }
        int Position { get; }
        bool IsClosed { get; }
        bool MoveToPosition(int position);
        bool MoveToFirst();
        bool MoveToNext();
        int GetColumnIndex(string columnName);
        int GetColumnIndexOrThrow(string columnName);
        int GetInt(int columnIndex);
        long GetLong(int columnIndex);
        string GetString(int columnIndex);
        void Close();
    }

    public class MatrixCursor : Java.Lang.Object, ICursor
    {
        readonly string[] _columns;
        readonly List<object[]> _rows = new List<object[]>();

        public MatrixCursor(string[] columnNames) { _columns = columnNames; }
        public void AddRow(object[] columnValues) { _rows.Add(columnValues); }

        public int Count => _rows.Count;
        public int Position { get; private set; } = -1;
        public bool IsClosed { get; private set; }

        public bool MoveToPosition(int position)
        {
            Position = Math.Max(-1, Math.Min(position, _rows.Count));
            return Position >= 0 && Position < _rows.Count;
        }

        public bool MoveToFirst() => MoveToPosition(0);
        public bool MoveToNext() => MoveToPosition(Position + 1);
        public int GetColumnIndex(string columnName) => Array.IndexOf(_columns, columnName);

        public int GetColumnIndexOrThrow(string columnName)
        {
            var index = GetColumnIndex(columnName);
            return index >= 0 ? index : throw new Java.Lang.IllegalArgumentException($"column '{columnName}' does not exist");
        }

        object Value(int column) => IsClosed ? throw new Java.Lang.IllegalStateException("cursor is closed") : _rows[Position][column];
        public int GetInt(int columnIndex) => Convert.ToInt32(Value(columnIndex));
        public long GetLong(int columnIndex) => Convert.ToInt64(Value(columnIndex));
        public string GetString(int columnIndex) => Value(columnIndex)?.ToString();
        public void Close() { IsClosed = true; }
    }
}
