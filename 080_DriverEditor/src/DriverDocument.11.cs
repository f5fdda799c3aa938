/*
 * Holds private per-document state for the DriverDocument partial class: network endpoint and
 * timeout values, refresh settings, SNMP trap ports and community strings, BACnet and MQTT
 * identifiers and credentials, a model index and a property list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using DriverEditor.Objects.Properties;
using Editors;
using Kernel;
using Kernel.Helpers;
using Kernel.Logic;
using Kernel.Profile.Objects;
using Kernel.Tag;
using Kernel.Translator;

namespace DriverEditor
{
	public partial class DriverDocument : AbstractDocument, IDriverDocument, IDriverAsDeviceDocument
	{

		private string Enable2;

		private string ipAddress;

		private int port;

		private bool isRefreshTimeRead;

		private int refreshTime;

		private bool isTagChanged;

		/// <summary>
		/// The SNMP trap receive and send ports are kept as two separate values.
		/// </summary>
		private int snmpTrapPortReceiver;

		private int snmpTrapPortSender;

		private string snmpReadCommunity;

		private string snmpWriteCommunity;

		private string bacnetDeviceId;

		private string mqttDeviceId;

		private string mqttUser;

		private string mqttPassword;

		private int timeout;

		private int modelIndex;

		private string SubscribeItems2;

		/// <summary>
		/// This field has no initializer, so it stays null until another member assigns it.
		/// </summary>
		private List<DriverDocumentProperty> PropsDocument2;
	}
}
