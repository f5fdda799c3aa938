/*
 * Exposes POST endpoints under the SVReport route; each binds a JSON body to a model and hands its
 * fields directly to the matching static SVReport method, returning no content.
 */
using Microsoft.AspNetCore.Mvc;
using WebAppServerApi.Models;
using ZentaDex.Libs;

namespace WebAppServerApi.Controllers
{
	[ApiController]
	[Route("[controller]")]
	public class SVReportController : ControllerBase
	{
		[HttpPost("ChangeFormat")]
		public void ChangeFormat([FromBody] ChangeFormatModel model)
		{
			// The Delete flag is forwarded unchanged, so its effect is decided entirely by
			// SVReport.ChangeFormat.
			SVReport.ChangeFormat(model.ReportFileName, model.NewFormat, model.Delete);
		}

		[HttpPost("Print")]
		public void Print([FromBody] PrintModel model)
		{
			SVReport.Print(model.ReportFileName);
		}

		[HttpPost("SaveFile")]
		public void SaveFile([FromBody] SaveFileModel model)
		{
			SVReport.SaveFile(model.ReportFile, model.Path);
		}
	}
}
