/*
 * Defines the floating-point numeric tag. It reports its type as Float and accepts Integer as a
 * compatible type, along with whatever its numeric base accepts. Both constructors increment the
 * shared instance counter and then run local setup. Clone copies properties through reflection and
 * then repeats the setup steps on the copy.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Kernel.Tag
{
    [DataContract(Name = "TagFloat", Namespace = "Kernel.Tag")]
    public class TagFloat : TagNumeric
    {
        /// <summary>
        /// 标签数据类型
        /// </summary>
        public override EnumTagType Type
        {
            get
            {
                return EnumTagType.Float;
            }
        }

        /// <summary>
        /// 标签数据类型
        /// </summary>
        public override string StringType
        {
            get { return "Float"; }
        }

        /// <summary>
        /// 数据类型兼容检验
        /// </summary>
        /// <param name="type">类型/param>
        /// <returns></returns>
        protected override bool IsTypeCompatible(string type)
        {
            // The comparison ignores case, so "integer" or "INTEGER" returns 0 and is accepted at
            // once; any other name goes to the base check.
            switch (string.Compare(type, "Integer", true))
            {
                case 0:
                    break;
                default:
                    if (!base.IsTypeCompatible(type))
                    {
                        return false;
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="bInit">初始化标识</param>
        public TagFloat(bool bInit)
            : base(bInit)
        {
            ++InstanceCount;
            InitLocal();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TagFloat()
            : base(false)
        {
            // Behaves like the flag constructor with false passed to the base.
            ++InstanceCount;
            InitLocal();
        }
        /// <summary>
        /// 克隆
        /// </summary>
        public override object Clone()
        {
            TagFloat t = base.Clone() as TagFloat;

            // Only public properties with both a getter and a setter are copied onto the clone;
            // get-only ones such as Type and StringType are skipped.
            PropertyInfo[] props = t.GetType().GetProperties();

            for (int i = 0; i < props.Length; i++)
            {
                PropertyInfo prop = props[i];
                if ((prop.CanWrite)&&(prop.CanRead))
                {
                    prop.SetValue(t, prop.GetValue(this, null), null);
                }
            }

            // These calls run after the property copy, so the copied values do not overwrite
            // anything they set on the clone.
            initClone(t);

            t.Init(true);

            t.InitLocal();

            return t;
        }

    }
}
