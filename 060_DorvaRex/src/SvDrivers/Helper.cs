/*
 * Translates between the List<object> form used to carry values and typed values or arrays, maps
 * register names to mcOMRON.MemoryArea values for word or bit access, and counts how many words a
 * type name occupies. All methods are static and keep no state.
 */
using System.Collections.Generic;
using System.Linq;

namespace SvDrivers
{
    public abstract class Helper
    {
        /// <summary>
        /// Converts only the first element with Convert.ChangeType and ignores the rest; for
        /// example {"12"} with T as int gives 12, while an empty list makes ElementAt throw.
        /// </summary>
        public static T ConvertListToThisType<T>(List<object> list)
        {
            return (T)System.Convert.ChangeType(list.ElementAt(0), typeof(T));
        }

        /// <summary>
        /// Converts every element in order into an array of the same length; an empty list yields
        /// an empty array, and one element that cannot convert, such as "abc" to int, throws and
        /// the array is lost.
        /// </summary>
        public static T[] ConvertListToThisTypeArray<T>(List<object> list)
        {
            T[] oarray = new T[list.Count];

            for (int c = 0; c < list.Count; c++)
            {
                oarray[c] = (T)System.Convert.ChangeType(list.ElementAt(c), typeof(T));
            }

            return oarray;
        }

        public static List<object> ConvertArrayToListObject<T>(T[] array)
        {
            List<object> list = new List<object>();

            foreach (T val in array)
            {
                list.Add(val);
            }

            return list;
        }

        /// <summary>
        /// Wraps one value in a new single-element list, the inverse of ConvertListToThisType.
        /// </summary>
        public static List<object> ConvertValueToListObject<T>(T item)
        {
            List<object> list = new List<object>() { item };
            return list;
        }

        /// <summary>
        /// Matches exact, case-sensitive strings and returns MemoryArea.None rather than throwing
        /// on anything else; timer and counter names share TimerCounterFlag or TimerCounterPV, so
        /// the area alone does not tell them apart.
        /// </summary>
        public static mcOMRON.MemoryArea ConvertStringToMemoryArea(string code)
        {
            switch (code)
            {
                case "CIO(I/O)":
                    return mcOMRON.MemoryArea.CIO;
                case "WR(Work)":
                    return mcOMRON.MemoryArea.Work;
                case "HR(Holding)":
                    return mcOMRON.MemoryArea.Holding;
                case "AR(Auxiliary)":
                    return mcOMRON.MemoryArea.Auxiliary;
                case "DM(Data Memory)":
                    return mcOMRON.MemoryArea.DataMemory;
                case "T(Timer Flag)":
                    return mcOMRON.MemoryArea.TimerCounterFlag;
                case "T_PV(Timer PV)":
                    return mcOMRON.MemoryArea.TimerCounterPV;
                case "TK(Task Status)":
                    return mcOMRON.MemoryArea.TaskStatus;
                case "C(Counter Flag)":
                    return mcOMRON.MemoryArea.TimerCounterFlag;
                case "C_PV(Counter PV)":
                    return mcOMRON.MemoryArea.TimerCounterPV;
                case "TK(Task Flag)":
                    return mcOMRON.MemoryArea.TaskFlag;
                default:
                    return mcOMRON.MemoryArea.None;
            }
        }

        /// <summary>
        /// Only the five word areas have bit variants; timer, counter and task names fall through
        /// to None.
        /// </summary>
        public static mcOMRON.MemoryArea ConvertStringToMemoryAreaBit(string code)
        {
            switch (code)
            {
                case "CIO(I/O)":
                    return mcOMRON.MemoryArea.CIOBit;
                case "WR(Work)":
                    return mcOMRON.MemoryArea.WorkBit;
                case "HR(Holding)":
                    return mcOMRON.MemoryArea.HoldingBit;
                case "AR(Auxiliary)":
                    return mcOMRON.MemoryArea.AuxiliaryBit;
                case "DM(Data Memory)":
                    return mcOMRON.MemoryArea.DataMemoryBit;
                default:
                    return mcOMRON.MemoryArea.None;
            }
        }

        /// <summary>
        /// "Float" gives 2 and "Double" 4; other names are searched for "DWord" before "LWord", so
        /// a name holding both gets 2, and a name like "Word" gives 1. A null type reaches the
        /// default branch and throws at Contains.
        /// </summary>
        public static int GetNumOfWords(string type)
        {
            int NumOfWords;

            switch (type)
            {
                case "Float":
                    NumOfWords = 2;
                    break;
                case "Double":
                    NumOfWords = 4;
                    break;
                default:
                    if (type.Contains("DWord"))
                    {
                        NumOfWords = 2;
                    }
                    else if (type.Contains("LWord"))
                    {
                        NumOfWords = 4;
                    }
                    else
                        NumOfWords = 1;
                    break;
            }

            return NumOfWords;
        }
    }
}
