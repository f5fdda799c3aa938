/*
 * Concrete, data-contract serializable AbstractPropertyContainer that adds no members of its own.
 */
using Kernel.Helpers;
using Kernel.Logic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ConfigSuite.Internationalization;
using WPFHelpers;

namespace Editors
{
	/// <summary>
	/// Contract name and namespace identify this type in serialized data.
	/// </summary>
	[DataContract(Name = "DummyObject", Namespace = "Editors")]
	[DisplayName("DisplayName_DummyObject")]
	public class DummyObject : AbstractPropertyContainer
	{
		public DummyObject()
		{
		}
	}
}
