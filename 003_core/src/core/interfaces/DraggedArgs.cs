/*
 * Carries drag-and-drop event data: the dragged objects, X and Y coordinates, an operation code
 * and an optional tag. All of it is fixed at construction and exposed read-only.
 */
using System;

namespace core.interfaces
{
    public class DraggedArgs : EventArgs
    {
        public object[] Objects { get { return objects; } } object[] objects;
        public int X { get { return x; } } int x;
        public int Y { get { return y; } } int y;
        public int OperationCode { get { return operationCode; } } int operationCode;
        public object Tag { get { return tag; } } object tag;

        public DraggedArgs(object[] objArgs, object operationCode, int x, int y)
        {
            objects = objArgs;
            this.x = x;
            this.y = y;
            // A boxed int is unboxed here; any other value, including null, leaves OperationCode
            // at 0.
            if (operationCode is int)
            {
                this.operationCode = (int) operationCode;
            }
        }

        public DraggedArgs(object[] objArgs, object operationCode, int x, int y, object tag)
            : this(objArgs, operationCode, x, y)
        {
            this.tag = tag;
        }
    }
}
