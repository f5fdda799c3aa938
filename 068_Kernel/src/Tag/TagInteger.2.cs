/*
 * Defines the internal integer numeric tag, which mirrors the float tag. It reports its type as
 * Integer and accepts Float as a compatible type, along with what its numeric base accepts. Its
 * constructors count instances and run local setup. Clone copies readable and writable properties
 * by reflection, then reinitialises the copy.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Kernel.Tag
{
    [DataContract(Name = "TagInteger", Namespace = "Kernel.Tag")]
    class TagInteger : TagNumeric
    {
        /// <summary>
        /// 标签数据类型
        /// </summary>
        public override EnumTagType Type
        {
            get
            {
                return EnumTagType.Integer;
            }
        }

        /// <summary>
        /// 标签数据类型
        /// </summary>
        public override string StringType
        {
            get { return "Integer"; }
        }
        /// <summary>
        /// 数据类型兼容检验
        /// </summary>
        /// <param name="type">类型/param>
        /// <returns></returns>
        protected override bool IsTypeCompatible(string type)
        {
            // The comparison ignores case, so "float" or "FLOAT" gives 0 and passes without
            // consulting the base.
            switch (string.Compare(type, "Float", true))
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
        public TagInteger(bool bInit)
            : base(bInit)
        {
            ++InstanceCount;
            InitLocal();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TagInteger()
            : base(false)
        {
            // Same steps as the flag constructor, with false passed to the base.
            ++InstanceCount;
            InitLocal();
        }
        /// <summary>
        /// 克隆
        /// </summary>
        public override object Clone()
        {
            TagInteger t = base.Clone() as TagInteger;

            // Get-only properties such as Type and StringType fail the CanWrite test and are left
            // to their overrides on the clone.
            PropertyInfo[] props = t.GetType().GetProperties();

            for (int i = 0; i < props.Length; i++)
            {
                PropertyInfo prop = props[i];
                if ((prop.CanWrite)&&(prop.CanRead))
                {
                    prop.SetValue(t, prop.GetValue(this, null), null);
                }
            }

            // Setup runs on the clone only after every writable property has been copied, so
            // nothing it assigns is overwritten by the copy.
            initClone(t);

            t.Init(true);

            t.InitLocal();

            return t;
        }
    }
}
