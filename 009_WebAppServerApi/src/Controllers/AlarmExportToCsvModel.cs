/*
 * Plain request model carrying a file path, content text and alarm name, with no validation of its
 * own.
 */
using Microsoft.AspNetCore.Mvc;
using EventsEngine;

namespace WebAppServerApi.Controllers
{
    public class AlarmExportToCsvModel
    {
        public string FilePath { get; set; }
        public string Content { get; set; }
        public string AlarmName { get; set; }
    }
}
