/*
 * Exposes four POST endpoints under the SVGraphics route. Each one forwards the HtmlModel's
 * graphic path and/or tag to the matching ZentaDex.Libs.SVGraphics export call. The controller
 * keeps no state and sends no data back in the response body.
 */
using Microsoft.AspNetCore.Mvc;

namespace WebAppServerApi.Controllers;

[ApiController]
[Route("[controller]")]
public class SVGraphicsController : ControllerBase
{
    [HttpPost("SaveGraphicAsHTML")]
    public void SaveGraphicAsHTML([FromBody] HtmlModel model)
    {
        ZentaDex.Libs.SVGraphics.SaveGraphicAsHTML(model.PathGraphic, model.Tag);
    }

    
    [HttpPost("SaveAllGraphicsAsHTML")]
    public void SaveAllGraphicsAsHTML([FromBody] HtmlModel model)
    {
        // Only Tag is forwarded here, so any PathGraphic in the request body is ignored.
        ZentaDex.Libs.SVGraphics.SaveAllGraphicsAsHTML(model.Tag);
    }

    
    [HttpPost("SaveTemplateAsHTML")]
    public void SaveTemplateAsHTML([FromBody] HtmlModel model)
    {
        ZentaDex.Libs.SVGraphics.SaveTemplateAsHTML(model.PathGraphic, model.Tag);
    }

    
    [HttpPost("SaveAllTemplatesAsHTML")]
    public void SaveAllTemplatesAsHTML([FromBody] HtmlModel model)
    {
        ZentaDex.Libs.SVGraphics.SaveAllTemplatesAsHTML(model.Tag);
    }
}
