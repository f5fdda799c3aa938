using System.Collections.Generic;


namespace LibUA {
    public partial class SVClientUaWrapper {

        private static void MonitorClient(object e) {
            var isConnected = ((SVClientUaWrapper) e).IsConnected();

            // if not connected : check the state of the client to be sure
            if (isConnected == false) {
                ((SVClientUaWrapper) e).CheckClient();

                isConnected = ((SVClientUaWrapper) e).IsConnected();
            }

            // exit from the thread if the client is still not connected.
            if (isConnected == false) return;

            // The registry is locked because it is shared; only a connected wrapper is removed,
            // before its tags and items pass to the client.
            lock (Instances) {
                Instances.Remove(((SVClientUaWrapper) e));
            }

            ((SVClientUaWrapper) e).LEQpwLJctix.lTagsMonitored = ((SVClientUaWrapper) e).lTagsMonitored;
            ((SVClientUaWrapper) e).Subscribe(((SVClientUaWrapper) e).itemsToSubscribe);
        }


        public string GetServerUri() {
            // Host "srv" and Port 4840 give "srv:4840".
            return Host + ":" + Port.ToString();
        }

        public List<string> GetDocName() {
            return Documents;
        }
    }
}
