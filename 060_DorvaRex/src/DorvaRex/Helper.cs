using mcOMRON;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorvaRex
{
    public abstract class Helper
    {
        /// <summary>
        /// Generate a T type from first object of list 
        /// </summary>
        /// <typeparam name="T">An primitive type</typeparam>
        /// <param name="list"></param>
        /// <returns>A primitive type</returns>
        public static T ConvertListToThisType<T>(List<object> list)
        {
            // Only the first element is converted. An empty list throws from ElementAt, and a
            // value that cannot become T throws from Convert.ChangeType.
            return (T)Convert.ChangeType(list.ElementAt(0), typeof(T));
        }

        /// <summary>
        /// Converts each element in order. An empty list gives an empty array, and one bad element
        /// throws, so no partial array is returned.
        /// </summary>
        public static T[] ConvertListToThisTypeArray<T>(List<object> list)
        {
            var q = new T[list.Count];

            for (int i = 0; i < list.Count; i++)
            {
                q[i] = (T)Convert.ChangeType(list.ElementAt(i), typeof(T));
            }

            return q;
        }

        /// <summary>
        /// Boxes each element into a new list and keeps the array order.
        /// </summary>
        public static List<object> ConvertArrayToListObject<T>(T[] array)
        {
            List<object> list = new List<object>();

            foreach (T v in array) { list.Add(v); }

            return list;
        }

        /// <summary>
        /// Wraps one value in a new single-element list, the shape DriverItem.Values holds.
        /// </summary>
        public static List<object> ConvertValueToListObject<T>(T item)
        {
            List<object> list = new List<object>() { item };

            return list;
        }

        /// <summary>
        /// Convert type memory area, in string for mcOMRON. Used in read and write where I/O is word, double or other, no bit.
        /// </summary>
        /// <param name="code">I/O</param>
        /// <returns></returns>
        public static MemoryArea ConvertStringToMemoryArea(string code)
        {
            // Matching is exact and case sensitive. Any other text, null included, returns
            // MemoryArea.NONE rather than throwing.
            switch (code)
            {
                case "CIO(I/O)":
                    return MemoryArea.CIO;
                case "WR(Work)":
                    return MemoryArea.WORK;
                case "HR(Holding)":
                    return MemoryArea.HOLDING;
                case "C(Counter Flag)":
                    return MemoryArea.COUNTERFLAG;
                case "C_PV(Counter PV)":
                    return MemoryArea.COUNTERPV;
                case "T(Timer Flag)":
                    return MemoryArea.TIMERFLAG;
                case "T_PV(Timer PV)":
                    return MemoryArea.TIMERPV;
                case "DM(Data Memory)":
                    return MemoryArea.DATAMEMORY;
                case "AR(Auxiliary)":
                    return MemoryArea.AUXILIARY;
                case "TK(Task Flag)":
                    return MemoryArea.TASKFLAG;
                case "TK(Task Status)":
                    return MemoryArea.TASKSTATUS;
                default:
                    return MemoryArea.NONE; // error
            }
        }

        /// <summary>
        /// Convert type memory area, in string for mcOMRON. Used in read and write where I/O is bit.
        /// </summary>
        /// <param name="code">I/O</param>
        /// <returns></returns>
        public static MemoryArea ConvertStringToMemoryAreaBit(string code)
        {
            // Only these five areas have a bit form. Counter, timer and task names fall through to
            // NONE here.
            switch (code)
            {
                case "CIO(I/O)":
                    return MemoryArea.CIOBIT;
                case "WR(Work)":
                    return MemoryArea.WORKBIT;
                case "HR(Holding)":
                    return MemoryArea.HOLDINGBIT;
                case "DM(Data Memory)":
                    return MemoryArea.DATAMEMORYBIT;
                case "AR(Auxiliary)":
                    return MemoryArea.AUXILIARYBIT;
                default:
                    return MemoryArea.NONE; // error
            }
        }

        /// <summary>
        /// Get number of words for type informed.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static int GetNumOfWords(string type)
        {
            int numOfWords;
            // The Float/DWord test runs first, so a name containing both "DWord" and "LWord" gives
            // 2. Comparison is case sensitive, so "float" gives 1. A null type throws on Contains.
            if (type == "Float" || type.Contains("DWord")) { numOfWords = 2; }
            else if (type == "Double" || type.Contains("LWord")) { numOfWords = 4; }
            else { numOfWords = 1; }

            return numOfWords;
        }
    }
}
