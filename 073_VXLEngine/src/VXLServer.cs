using System;
using System.Collections.Generic;

namespace VXLEngine
{
    /// <summary>
    /// Client for one data server. It holds the groups registered from project documents and
    /// answers the server's per-item callbacks. Each callback finds its item by the group Id and
    /// item index packed in m_nIndexBody, then checks the item name.
    /// </summary>
    public class VXLServer
    {
        private Dictionary<string, VXLGroup> ListGroups;
        private string ServerIP;
        private ushort ServerPort;
        /// <summary>
        /// Connection index that Connect fills in through ref. It stays 0 until the first
        /// successful Connect, and every server call uses it, including AddGroup.
        /// </summary>
        private int m_nIndex;
        private bool m_bConnect;

        #region Intefaces do servidor (vxleng::TCP_IP::STCPIP)

        /// <summary>
        /// Ponteiro para função STCPIP.cs : Client_Handle_GetData
        /// </summary>
        public PhiTCPIPGetData m_pfGetData;

        /// <summary>
        /// Ponteiro para função STCPIP.cs : Client_Handle_SetData
        /// </summary>
        public PhiTCPIPSetData m_pfSetData;

        /// <summary>
        /// Ponteiro para função STCPIP.cs : Client_Handle_SetStatus
        /// </summary>
        public PhiTCPIPSetStatus m_pfSetStatus;

        /// <summary>
        /// Ponteiro para função STCPIP.cs :  Client_Handle_IncluiNaLista
        /// </summary>
        public PhiTCPIPIncluiNaLista m_pfIncluiNaLista;

        #endregion

        /// <summary>
        /// Construtor do servidor
        /// </summary>
        public VXLServer(VXLEditor.VXLDocument doc)
        {
            ListGroups = new Dictionary<string, VXLGroup>();
            ServerIP = doc.ServerIP;
            ServerPort = doc.ServerPort;
            m_nIndex = 0;
            // The callbacks are kept in fields so that each AddGroupSuite call is given these same
            // delegate instances.
            m_pfGetData = PhiGetData;
            m_pfSetData = PhiSetData;
            m_pfSetStatus = PhiSetStatus;
            m_pfIncluiNaLista = PhiIncluiNaLista;
            m_bConnect = false;
        }

        #region Métodos ligação com o servidor
        /// <summary>
        /// Método de indireção para o servidor.
        /// </summary>
        /// <param name="pDado">Cabeçalho de identificação dos dados</param>
        /// <param name="pCallback">Função externa que trata os dados</param>
        public int PhiGetData(ref CBodyTCPIP pDado, PhiTCPIPSetValorDado pCallback)
        {
            bool bValida = false;
            CValorDado valor;
            VXLItem xItem = null;
            int nCantor = 0, nItem = 0;
            /* Verifica se possui item valido */
            
            if (!pDado.m_bValidItem) 
                return 1;
            
            // nCantor is compared with group Id and nItem is passed to getItem. The name must also
            // match, so a stale index with a different item returns 2.
            VXLGroup.CantorPairingOut(pDado.m_nIndexBody, ref nCantor, ref nItem);
            foreach (var xGroup in ListGroups.Values)
                if (xGroup.Id == nCantor)
                {
                    xItem = xGroup.getItem(nItem);
                    if (xItem != null && xItem.Item.m_pszItem.Equals(pDado.m_pszItem))
                    {
                        bValida = true;
                        break;
                    }
                }

            if (!bValida)
                return 2;

            // A write request must arrive with no value vector. Any count above zero is rejected.
            if (pDado.m_nTamVetorValorDado > 0)
                return 3;

            valor = new CValorDado();
            valor.m_bDadoComErro = false;
            switch (xItem.Tag.Value.Type)
            {
                case Kernel.Tag.EnumTagType.Integer:
                    // These type codes match the ones PhiSetData reads: 2 for m_nValor, 10 for
                    // m_szValor, 8 for m_dValor and 9 for m_bValor.
                    valor.m_nTipoValor = 2;
                    valor.m_nValor = xItem.ValueToWriteInt;
                    break;
                case Kernel.Tag.EnumTagType.String:
                    valor.m_nTipoValor = 10;
                    valor.m_szValor = xItem.ValueToWriteString;
                    break;
                case Kernel.Tag.EnumTagType.Float:
                    valor.m_nTipoValor = 8;
                    valor.m_dValor = xItem.ValueToWriteReal;
                    break;
                case Kernel.Tag.EnumTagType.Boolean:
                    valor.m_nTipoValor = 9;
                    valor.m_bValor = xItem.ValueToWriteBool;
                    break;
                case Kernel.Tag.EnumTagType.None:
                case Kernel.Tag.EnumTagType.DateTime:
                    return 3;
                default:
                    break;
            }

            valor.m_nQualidade = (byte)xItem.Tag.Quality.ValueInt;

            switch (xItem.Tag.Timestamp.Type)
            {
                case Kernel.Tag.EnumTagType.DateTime:
                    valor.m_nTipoTimestamp = 2;
                    // Seconds since 1970-01-01, for example 2000-01-01 00:00 gives 946684800.
                    // Convert.ToInt32 rounds to the nearest second and throws OverflowException
                    // for times past the Int32 range, which is early 2038.
                    valor.m_nTimestamp = Convert.ToInt32((xItem.TimestampToWrite - (new DateTime(1970, 01, 01))).TotalSeconds);
                    break;
                case Kernel.Tag.EnumTagType.None:
                case Kernel.Tag.EnumTagType.Integer:
                case Kernel.Tag.EnumTagType.String:
                case Kernel.Tag.EnumTagType.Float:
                case Kernel.Tag.EnumTagType.Boolean:
                    return 4;
            }

            pCallback(ref pDado, ref valor);
            // The write is logged only after the callback has received the value.
            xItem.logWrittenValue();

            return 0;
        }

        /// <summary>
        /// Método de indireção para o servidor.
        /// </summary>
        /// <param name="pDado">Cabeçalho de identificação dos dados</param>
        /// <param name="pCallback">Função externa que trata os dados</param>
        public int PhiSetData(ref CBodyTCPIP pDado, PhiTCPIPGetValorDado pCallback)
        {
            bool bValida = false;
            VXLItem xItem = null;
            CValorDado[] valor;
            CValorDado ValorZero;
            DateTime time = new DateTime(1970, 01, 01);
            int nCantor = 0, nItem = 0;
            /* Verifica se possui item valido */
            if (!pDado.m_bValidItem) return 1;

            VXLGroup.CantorPairingOut(pDado.m_nIndexBody, ref nCantor, ref nItem);
            foreach (var xGroup in ListGroups.Values)
                if (xGroup.Id == nCantor)
                {
                    xItem = xGroup.getItem(nItem);
                    if (xItem != null && xItem.Item.m_pszItem.Equals(pDado.m_pszItem))
                    {
                        bValida = true;
                        break;
                    }
                }

            if (!bValida) return 2;

            /* Lê os valores recebidos */
            valor = new CValorDado[pDado.m_nTamVetorValorDado];
            // The callback fills every slot, but only valor[0] is used below.
            for (int i = 0; i < pDado.m_nTamVetorValorDado; i++)
                pCallback(ref pDado, (uint)i, ref valor[i]);

            if (valor.Length == 0) return 3;

            ValorZero = valor[0];

            /* Configura Qualidade */
            if (ValorZero.m_bDadoComErro)
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.VXL, String.Format(ConfigSuite.Internationalization.StringTable.VXLEngine_DataItemError, xItem.ItemName, ValorZero.m_nCodigoErro));
                xItem.Tag.Quality.Value = 0;
                return 0;
            }

            /* Configura Valor */
            switch (ValorZero.m_nTipoValor)
            {
                // Each code from 0x65 to 0x6F is its 0x01 to 0x0B counterpart plus 0x64 and reads
                // the same field. Unknown codes leave the value unchanged, but timestamp and
                // quality are still applied.
                case 0x01:
                case 0x65:
                    xItem.setValueRead(ValorZero.m_snValor);
                    break;
                case 0x02:
                case 0x66:
                    xItem.setValueRead(ValorZero.m_nValor);
                    break;
                case 0x03:
                case 0x67:
                    xItem.setValueRead(ValorZero.m_llValor);
                    break;
                case 0x04:
                case 0x68:
                    xItem.setValueRead(ValorZero.m_usnValor);
                    break;
                case 0x05:
                case 0x69:
                    xItem.setValueRead(ValorZero.m_unValor);
                    break;
                case 0x06:
                case 0x6A:
                    xItem.setValueRead(ValorZero.m_ullValor);
                    break;
                case 0x07:
                case 0x6B:
                    xItem.setValueRead(ValorZero.m_fValor);
                    break;
                case 0x08:
                case 0x6C:
                    xItem.setValueRead(ValorZero.m_dValor);
                    break;
                case 0x09:
                case 0x6D:
                    xItem.setValueRead(ValorZero.m_bValor);
                    break;
                case 0x0A:
                case 0x6E:
                    xItem.setValueRead(ValorZero.m_szValor);
                    break;
                case 0x0B:
                case 0x6F:
                    xItem.setValueRead(ValorZero.m_szValor);
                    break;
                default:
                    break;
            }

            /* Configura Timestamp */
            switch (ValorZero.m_nTipoTimestamp)
            {
                // Codes 0x01 and 0x02 both count seconds from 1970-01-01, read from the long and
                // the int field respectively. Other codes keep the previous timestamp.
                case 0x01:
                    time = time.AddSeconds(Convert.ToDouble(valor[0].m_llTimestamp));
                    xItem.setTimestamp(time);
                    break;
                case 0x02:
                    time = time.AddSeconds(Convert.ToDouble(valor[0].m_nTimestamp));
                    xItem.setTimestamp(time);
                    break;
                case 0x03:
                case 0x04:
                    // By this point the value has already been stored. Quality and the read log
                    // are skipped.
                    return 4;
            }

            // Quality is set last, so it only reflects data that passed the checks above.
            xItem.Tag.Quality.Value = ValorZero.m_nQualidade;
            xItem.logReadValue();

            return 0;
        }


        /// <summary>
        /// Método de indireção para o servidor.
        /// </summary>
        /// <param name="pDado">Cabeçalho de identificação dos dados</param>
        /// <param name="pCallback">Função externa que trata os dados</param>
        public int PhiSetStatus(ref CBodyTCPIP pDado, PhiTCPIPGetValorDado pCallback)
        {
            bool bValida = false;
            VXLItem xItem = null;
            CValorDado Status;
            int nCantor = 0, nItem = 0;

            if (!pDado.m_bValidItem) return 1;

            VXLGroup.CantorPairingOut(pDado.m_nIndexBody, ref nCantor, ref nItem);

            foreach (var item in ListGroups.Values)
                if (item.Id == nCantor)
                {
                    xItem = item.getItem(nItem);
                    if (xItem != null && xItem.Item.m_pszItem.Equals(pDado.m_pszItem))
                    {
                        bValida = true;
                        break;
                    }
                }

            if (!bValida) return 2;

            if (pDado.m_nTamVetorValorDado == 0) return 3;

            Status = new CValorDado();
            pCallback(ref pDado, 0, ref Status);

            if (Status.m_bDadoComErro)
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.VXL, String.Format(ConfigSuite.Internationalization.StringTable.VXLEngine_DataItemError, xItem.ItemName, Status.m_nCodigoErro));
                xItem.Tag.Quality.Value = 0;
            }
            else
                xItem.Tag.Quality.Value = Status.m_nQualidade;

            return 0;
        }

        /// <summary>
        /// Método de indireção para o servidor.
        /// </summary>
        /// <param name="pDado">Cabeçalho de identificação dos dados</param>
        public bool PhiIncluiNaLista(ref CBodyTCPIP pDado, bool bRead)
        {
            int nCantor = 0, nItem = 0;
            bool bValida = false;
            VXLItem xItem = null;
            VXLGroup.CantorPairingOut(pDado.m_nIndexBody, ref nCantor, ref nItem);            
            foreach (var item in ListGroups.Values)            
                if (item.Id == nCantor)
                {
                    xItem = item.getItem(nItem);
                    if (xItem != null && xItem.Item.m_pszItem.Equals(pDado.m_pszItem))
                        { bValida = true; break; }
                }
            if (!bValida) return false;
            // Atualiza item
            if (bRead)
                return xItem.Action != Kernel.Helpers.Actions.Write;
            if (xItem.Action == Kernel.Helpers.Actions.Read) return false;
            // Only changed items are written. Clearing the flag here means each change is sent
            // once.
            if (xItem.Modified == false) return false;

            xItem.resetModified();

            return true;
        }

        #endregion

        #region Métodos do servidor
        /// <summary>
        /// Método para a inclusão de um novo grupo no servidor. 
        /// </summary>
        /// <param name="doc">Documento com o grupo a ser incluído</param>
        /// <returns>Retorna TRUE caso a inclusão do grupo seja bem sucedida</returns>
        public bool AddGroup(VXLEditor.VXLDocument doc)
        {            
            int id = 0, status;
            VXLGroup group = new VXLGroup(doc);
            string name = Kernel.Helpers.Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory);

            status = PhiTCPIPClientHandler.AddGroupSuite(m_nIndex, ref id, m_pfGetData, m_pfSetData, m_pfSetStatus, m_pfIncluiNaLista);

            if (status != 0)
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.VXL, String.Format(ConfigSuite.Internationalization.StringTable.VXLEngine_AddGroupError, status));
                return false;
            }

            // Callbacks match items by this Id, so it must be set before any item is added.
            group.Id = id;
            ListGroups.Add(name, group);
            return true;
        }

        /// <summary>
        /// Método para a inclusão de um item em um grupo gerenciado pelo servidor.
        /// </summary>
        /// <param name="group">Grupo ao qual o item deve ser incluído</param>
        /// <param name="item">Item a ser incluído no grupo</param>
        /// <returns>Retorna TRUE caso a inclusão do item ocorra com sucesso</returns>
        public bool AddItemGroup(VXLGroup group, VXLItem item)
		{
            // The item is added locally first and removed again if the server refuses it, so the
            // local group matches the server.
            group.Add(item);
            CBodyTCPIP body = item.Item;
            int status = PhiTCPIPClientHandler.AddItemGroupSuite(m_nIndex, group.Id, ref body);
            if (status != 0)
			{
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.VXL, String.Format(ConfigSuite.Internationalization.StringTable.VXLEngine_AddItemError, status));
                group.Remove(item);
                return false;
			}

			return true;
		}

        /// <summary>
        /// Método para a remoção de um item em um grupo gerenciado pelo servidor.
        /// </summary>
        /// <param name="group">Grupo ao qual o item deve ser removido</param>
        /// <param name="item">Item a ser removido do grupo</param>
        /// <returns>Retorna TRUE caso a remoção do item ocorra com sucesso</returns>
        public bool RemoveItemGroup(VXLGroup group, VXLItem item)
		{
            int status;
            CBodyTCPIP body = item.Item;
            // The item is removed locally before the server call and stays removed even if the
            // server reports an error.
            group.Remove(item);
            status = PhiTCPIPClientHandler.RemoveItemGroupSuite(m_nIndex, group.Id, ref body);
            if(status != 0)
			{
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.VXL, String.Format(ConfigSuite.Internationalization.StringTable.VXLEngine_RemoveItemError, status));
                return false;
            }
            return true;
		}

        /// <summary>
        /// Método para buscar a referência de um determinado grupo
        /// </summary>
        /// <param name="groupName">Nome do grupo desejado</param>
        /// <returns>Retorna o grupo buscado caso ele exista</returns>
        public VXLGroup GetGroup(string groupName)
        {
            if (ListGroups.ContainsKey(groupName))
                return ListGroups[groupName];
            else
                return null;
        }

        /// <summary>
        /// Método para subscrever/desubscrever o servidor na engine de execução
        /// </summary>
        /// <param name="eng">Engine de execução</param>
        /// <param name="activate">Flag que indica se é para subscrever (true) ou desubscrever (false)</param>
        public void Subscribe(Kernel.Engine.IEngine eng, bool activate)
		{
			// Groups are subscribed or unsubscribed before the connection changes.
			foreach (var group in ListGroups.Values)			
				group.Subscribe(eng, activate);

			if (!activate)
			{
				Disconnect();
				return;
			}

			Connect();
		}

        /// <summary>
        /// Tentativa de conexão com o servidor
        /// </summary>
        /// <returns>Retorna TRUE caso a conexão tenha sucesso, caso contrário retorna FALSE</returns>
        public bool Connect()
		{
            int nRes;
            if (IsConnected)
                return true;
            nRes = PhiTCPIPClientHandler.Connect(ServerIP, ServerPort, 500, ref m_nIndex);
            if (nRes != 0)
            {
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.VXL, String.Format(ConfigSuite.Internationalization.StringTable.VXLEngine_ConnectError, nRes));
                return false;
            }
            m_bConnect = true;
            return true;
		}

        /// <summary>
        /// Tentativa de desconexão com o servidor
        /// </summary>
        /// <returns>Retorna TRUE caso a desconexão tenha sucesso, caso contrário retorna FALSE</returns>
        public bool Disconnect()
		{
            // Returns false when not connected, without calling the server.
            if (!IsConnected)
                return false;
            int res = PhiTCPIPClientHandler.Disconnect(m_nIndex);
            if (res != 0)
			{
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.VXL, String.Format(ConfigSuite.Internationalization.StringTable.VXLEngine_DisconnectError, res));
                return false;
            }
            m_bConnect = false;
			return true;
		}

        /// <summary>
        /// Método para verificar se o servidor está conectado
        /// </summary>
        /// <remarks>Retorna TRUE caso a conexão esteja ativa</remarks>
        public bool IsConnected
		{
			get { return m_bConnect; }
		}

        /// <summary>
        /// Método para verificar se a conexão com o servidor ainde está ativa
        /// </summary>
        /// <returns>Retorna TRUE caso a conexão esteja ativa</returns>
        public bool checkConnection()
		{
			// This overwrites m_bConnect with the server's answer, so a dropped link makes
			// IsConnected false and lets Process reconnect.
			if (PhiTCPIPClientHandler.isServerOnline(m_nIndex) == 0)
                m_bConnect = true;
            else
                m_bConnect = false;
            return m_bConnect;
		}

        /// <summary>
        /// Método para leitura dos valores de um determinado grupo
        /// </summary>
        /// <param name="group">Grupo ao qual o grupo pertence</param>
        /// <returns>Retorna TRUE caso a leitura tenha sucesso, caso contrário retorna FALSE</returns>
        public bool ReadGroup(VXLGroup group)
		{
            int err;
            err = PhiTCPIPClientHandler.ReadGroupValue(m_nIndex, group.Id);
                
            if (err != 0)
			{
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.VXL, String.Format(ConfigSuite.Internationalization.StringTable.VXLEngine_ReadGroupError, err));
                return false;
            }

			return true;
		}

        /// <summary>
        /// Método para escrita dos valores de um determinado grupo
        /// </summary>
        /// <param name="group">Grupo ao qual o grupo pertence</param>
        /// <returns>Retorna TRUE caso a escrita tenha sucesso, caso contrário retorna FALSE</returns>
        public bool WriteGroup(VXLGroup group)
		{
            int err;
            err = PhiTCPIPClientHandler.WriteGroupValue(m_nIndex, group.Id);
				
            if (err != 0)
			{
                Kernel.Helpers.RuntimeLogger.Log(ConfigSuite.ProjectSettings.LogLevel.MessageSeverity.Error, Kernel.Messages.RuntimeSource.VXL, String.Format(ConfigSuite.Internationalization.StringTable.VXLEngine_WriteGroupError, err));
                return false;
            }

			return true;
		}

        /// <summary>
        /// Método para processar (leitura/escrita) de um determinado grupo que pertence ao documento informado
        /// </summary>
        /// <param name="doc">Documento com o grupo a ser processado</param>
        public void Process(VXLEditor.VXLDocument doc)
		{
            Kernel.Helpers.Actions action;
            VXLGroup group;

            if (!checkConnection())
            {
				if (!Connect())
				{
                    return;
                }
			}

            // The indexer throws KeyNotFoundException for a document whose group was never added
            // by AddGroup.
            group = ListGroups[Kernel.Helpers.Paths.ReturnCompiledGroupName(doc.FullName, doc.Editor.DocDirectory)];
            if (!group.Enabled)
                return;

            action = doc.Action;
            // ReadWrite and WriteRead differ only in order. The boolean results are ignored
            // because failures are already logged.
            switch (action)
            {
                case Kernel.Helpers.Actions.Read:
                    ReadGroup(group);
                    break;
                case Kernel.Helpers.Actions.Write:
                    WriteGroup(group);
                    break;
                case Kernel.Helpers.Actions.ReadWrite:
                    ReadGroup(group);
                    WriteGroup(group);
                    break;
                case Kernel.Helpers.Actions.WriteRead:
                    WriteGroup(group);
                    ReadGroup(group);
                    break;
            }          
		}

        #endregion
    }
}
