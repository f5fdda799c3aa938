/*
 * Static entry points that switch alarm conditions on and off for a named tag: low, high,
 * high-high, deviation, watchdog, freeze, and boolean true or false. Each method passes its
 * arguments unchanged to the matching method of Pef4zYcSlf and does no checking of its own, so a
 * null tag or any limit value reaches that call as given. Some methods first record the tag and a
 * condition label through WriteToAlarmTrace. Because the trace call comes first, its entry is
 * already written if the forwarded call then throws. The methods keep no state here and may be
 * called in any order.
 */
using Common.Tags;
using ConfigSuite;
using Kernel.Clients;
using Kernel.Common;
using Kernel.Exceptions;
using metabolic.Kernel.Runtime.Extensions;

namespace Kernel.Tag
{
    public partial class ViewerTagManager
    {
        /// <summary>
        /// Traces under the label "Lo" and then forwards the limit, message and priority.
        /// </summary>
        public static void EnableLo(string tag, double limit, string message, int priority)
        {
            ViewerTagManager.WriteToAlarmTrace(tag, "Lo");
            Pef4zYcSlf.EnableLo(tag,limit,message,priority);
        
        }

        public static void DisableLo(string tag)
        {
            Pef4zYcSlf.DisableLo(tag);
        }
        /// <summary>
        /// Unlike the overload that takes a message and priority, this one writes no trace entry
        /// before forwarding.
        /// </summary>
        public static void EnableHi(string tag, double limit)
        { 
            Pef4zYcSlf.EnableHi(tag, limit);

        }
        public static void EnableHi(string tag, double limit, string message, int priority)
        {
            ViewerTagManager.WriteToAlarmTrace(tag, "Hi");
            Pef4zYcSlf.EnableHi(tag,limit,message,priority);
        }
        /// <summary>
        /// Disabling uses the same "Hi" label as enabling, so a trace entry alone does not tell the
        /// two apart.
        /// </summary>
        public static void DisableHi(string tag)
        {
            ViewerTagManager.WriteToAlarmTrace(tag, "Hi");
            Pef4zYcSlf.DisableHi(tag);

        }
        public static void EnableHiHi(string tag, double limit)
        {

            Pef4zYcSlf.EnableHiHi(tag, limit);
          
        }
        public static void EnableHiHi(string tag, double limit,string message, int priority)
        {
            ViewerTagManager.WriteToAlarmTrace(tag, "HiHi");
            Pef4zYcSlf.EnableHiHi(tag,limit,message,priority);
        }
        public static void DisableHiHi(string tag)
        {
            ViewerTagManager.WriteToAlarmTrace(tag, "HiHi"); 
            Pef4zYcSlf.DisableHiHi(tag);
        }
        /// <summary>
        /// This overload writes no trace; only the overload with a message and priority records
        /// "Deviation".
        /// </summary>
        public static void EnableDeviation(string tag, double variance, int timeToLevelUp)
        {
            
                Pef4zYcSlf.EnableDeviation(tag,variance,timeToLevelUp);
          
        }
        public static void EnableDeviation(string tag, double variance, int timeToLevelUp,string message, int priority)
        {
            ViewerTagManager.WriteToAlarmTrace(tag, "Deviation");

            Pef4zYcSlf.EnableDeviation(tag,variance,timeToLevelUp,message,priority);
         
        }
        public static void DisableDeviation(string tag)
        {
            Pef4zYcSlf.DisableDeviation(tag);
           
        }
        public static void EnableWatchDog(string tag, int time)
        {
            Pef4zYcSlf.EnableWatchDog(tag,time);
        }
        public static void EnableWatchDog(string tag, int time,string message, int priority)
        {
            ViewerTagManager.WriteToAlarmTrace(tag, "WatchDog");
            Pef4zYcSlf.EnableWatchDog(tag, time,message,priority);
        }
        public static void DisableWatchDog(string tag)
        {
            Pef4zYcSlf.DisableWatchDog(tag);
           
        }
        public static void EnableFreeze(string tag, double deadband, int time)
        {

            Pef4zYcSlf.EnableFreeze(tag,deadband,time);

        }
        public static void EnableFreeze(string tag, double deadband, int time, string message, int priority)
        {
            ViewerTagManager.WriteToAlarmTrace(tag, "Freeze");
            Pef4zYcSlf.EnableFreeze(tag, deadband, time,message,priority);
        }
        public static void DisableFreeze(string tag)
        {
            Pef4zYcSlf.DisableFreeze(tag);
        }
        public static void EnableBooleanTrue(string tag)
        {
            
                Pef4zYcSlf.EnableBooleanTrue(tag);
           
        }
        public static void EnableBooleanTrue(string tag, string message, int priority)
        {
            ViewerTagManager.WriteToAlarmTrace(tag, "True");
            Pef4zYcSlf.EnableBooleanTrue(tag,message,priority);

        } 
        public static void DisableBooleanTrue(string tag)
        {
            Pef4zYcSlf.DisableBooleanTrue(tag);
            
        }
        /// <summary>
        /// Here the plain overload writes the "False" trace and the overload with a message and
        /// priority does not, the reverse of the other conditions.
        /// </summary>
        public static void EnableBooleanFalse(string tag)
        {
            ViewerTagManager.WriteToAlarmTrace(tag, "False");
            Pef4zYcSlf.EnableBooleanFalse(tag);
        }
        public static void EnableBooleanFalse(string tag, string message, int priority)
        {
            Pef4zYcSlf.EnableBooleanFalse(tag,message,priority);
        }
        /// <summary>
        /// Of the disable methods, only DisableHi and DisableHiHi write a trace entry; this one
        /// forwards without tracing.
        /// </summary>
        public static void DisableBooleanFalse(string tag)
        {
            Pef4zYcSlf.DisableBooleanFalse(tag);
        }
    }
}
