#if WINDOWS
using Graphics.Helpers;
#endif
using GrpcService;
using Kernel.Helpers;
using Kernel.Tag;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using ZentaDex.Libs;
using ServiceCommonTypes.Tags;
using System.Data;
using WebAppServerApi.Helpers;
using WebAppServerApi.Models;

namespace WebAppServerApi.Controllers;

[Route("[controller]")]
[ApiController]
public class GraphicsController : ControllerBase
{
	[HttpGet("getGraphicInfo/{graphicName}")]
	public string[] GetInitialInformations(string graphicName)
	{
#if WINDOWS
		if (graphicName.Contains("*SV_SV*"))
			graphicName = graphicName.Replace("*SV_SV*", "/");

		string[] graphicInfo = Array.Empty<string>();
		string graphicPath = Path.Combine(Paths.GraphicsPath, graphicName + ".gra");

		if (System.IO.File.Exists(graphicPath))
		{
			var t = new Thread(new ThreadStart(() =>
			{
				Graphics.GDocument graphic = null;
				try
				{
					Graphics.GEditor graphicEditor = new Graphics.GEditor();

					graphic = (graphicEditor.CreateDocument(graphicPath)) as Graphics.GDocument;

					if (graphic != null)
					{
						graphicInfo = new string[]
						{
							graphic.Dialog.ToString(),
							graphic.WindowLocation._Top.ToString(),
							graphic.WindowLocation._Left.ToString(),
							graphic.WindowSize._Height.ToString(),
							graphic.WindowSize._Width.ToString(), 
							graphic.WindowLocationSetting.ToString(),
						};
					}
				}
				catch
				{
				}
				finally
				{
					if (graphic != null)
						graphic.Dispose();
				}
			}));
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();

			return graphicInfo;
		}


		string templatePath = Path.Combine(Paths.GraphicsPath, graphicName+ ".tplt");

		if (System.IO.File.Exists(templatePath))
		{
			var t = new Thread(new ThreadStart(() =>
			{
				Graphics.GDocument graphic = null;
				try
				{
					Graphics.GEditor graphicEditor = new Graphics.GEditor();

					graphic = (graphicEditor.CreateDocument(templatePath)) as Graphics.GDocument;

					if (graphic != null)
					{
						graphicInfo = new string[]
						{
							graphic.Dialog.ToString(),
							graphic.WindowLocation._Top.ToString(),
							graphic.WindowLocation._Left.ToString(),
							graphic.WindowSize._Height.ToString(),
							graphic.WindowSize._Width.ToString(),
							graphic.WindowLocationSetting.ToString(),
						};
					}
				}
				catch
				{
				}
				finally
				{
					if (graphic != null)
						graphic.Dispose();
				}
			}));
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();

			return graphicInfo;
		}

		return null;
#else
		// Linux has no screen engine (the .gra documents and symbols are the Windows graphics engine's).
		throw new NotImplementedException("This functionality has not been implemented on Linux yet. Please contact support for assistance.");
#endif

	}

	[HttpPost("getDynamicFillGradient")]
	public string[] GetDynamicFillGradient([FromBody] DynamicFillGradientModel model)
    {
		string[] gradientValues;

		string formattedTagName = Kernel.Tag.TagManager.FormatName(model.tagName);

		Kernel.Tag.ITypeString tag = Kernel.Tag.TagManager.GetRuntimeTagFromTagName(formattedTagName.Substring(1));

		if (tag != null)
        {
            if (tag is Kernel.Tag.ITag ts)
            {
                if (tag is Kernel.Tag.TagNumeric b)
                {
                    double value = ts.Value.ValueReal; 
					double minValue; 
					double maxValue;
					double d;

                    if (model.minValue != null)
                    {
                        if (!double.TryParse(model.minValue, out minValue))
                        {
							minValue = 0;
						}
                    }
                    else
                    {
						minValue = b.MinValue.ValueReal;
					}

					if (model.maxValue != null)
					{
						if (!double.TryParse(model.maxValue, out maxValue))
						{
							maxValue = 100;

						}
					}
					else
					{
						maxValue = b.MaxValue.ValueReal;
					}

                    d = (value - minValue) / (maxValue - minValue);

					if (value <= minValue)
                    {
						gradientValues = new string[3];

						gradientValues[0] = "0%";
						gradientValues[1] = "1%";
						gradientValues[2] = "min";
					}
                    else if (value >= maxValue)
                    {
						gradientValues = new string[3];

						gradientValues[0] = "0%";
						gradientValues[1] = "1%";
						gradientValues[2] = "max";
					}
					else
                    {
						gradientValues = new string[4];

						bool defaultOrientation = model.orientation == 0;

						gradientValues[0] = "0%";

						if ((defaultOrientation && !model.flip) || (!defaultOrientation && model.flip))
						{
							gradientValues[1] = (1 - d) + "%";
							gradientValues[2] = (1 - d) + "%";
							gradientValues[3] = "1%";
						}
						else
						{
							gradientValues[1] = d + "%";
							gradientValues[2] = d + "%";
							gradientValues[3] = "1%";
						}
					}

					return gradientValues;
                }
            }
        }

		gradientValues = new string[0];

		return gradientValues;
	}

	[HttpPost("tryGenerateSymbol")]
	public bool tryGenerateSymbol([FromBody] SymbolModel model)
	{
#if WINDOWS
		bool success = false;

		var t = new Thread(new ThreadStart(() =>
		{
			success = Graphics.Objects.GSymbol.TryGenerateSymbol(model.SymbolName, model.SymbolFullName, model.Fillcolor, model.Background, model.Mode, model.Flip, model.Stretch);
		}));
		t.SetApartmentState(ApartmentState.STA);
		t.Start();
		t.Join();


		return success;
#else
		// Linux has no screen engine (the .gra documents and symbols are the Windows graphics engine's).
		throw new NotImplementedException("This functionality has not been implemented on Linux yet. Please contact support for assistance.");
#endif
	}

	[HttpPost("getMTVRowConfiguration")]
	public string GetMTVRowConfiguration([FromBody] MtvRowModel model)
    {
		string[] columnsPaths = JsonHelper.ConvertToStringArray(model.columnsPaths);

		MultiTagViewerConfig mtvRowConfig = MultiTagViewerHelper.GenerateMTVRows(model.dataSource, columnsPaths, model.lastIndex, model.ConfigUseCount, model.ConfigStartIndex, model.ConfigCount);

		return JsonHelper.ConvertToJsonString(mtvRowConfig);

	}

	[HttpPost("getMatrixGridConfiguration")]
	public string GetMatrixGridConfiguration([FromBody] MatrixGridModel model)
	{
		MatrixGridConfig matrixGridConfig = MatrixGridHelper.GenerateMatrixGrid(model.dataSource);

		return JsonHelper.ConvertToJsonString(matrixGridConfig);
	}

	[HttpPost("GetDataGridValues")]
	public string GetDataGridValues([FromBody] DataGridModel model)
    {

		var ret = DataGridHelper.GetValues(model.ConnectionItem, model.Query, model.Filter, model.MaxColumns, model.DataGridType,
				model.Offset, model.StartDate, model.EndDate, model.DateTimeFields, model.CsvPath, model.CsvSeparator,
				model.TagError, model.OrderBy, model.ColumnsInfo, model.Headers, model.IsRelativePath);

		return JsonHelper.ConvertToJsonString(ret);
	}
	public List<List<object>> Reorder(List<List<object>> ret)
	{
		foreach(var line in ret)
		{
			line.Sort();
		}
		return ret;
	}
	[HttpPost("CheckCsvLastModified")]
	public long CheckCsvLastModified([FromBody] CsvModel model)
	{
		return FileHelper.CheckCsvLastModified(model.CsvPath);
	}

	[HttpPost("WriteCsv")]
	public void WriteCsv([FromBody] CsvModel model)
	{
		string error = "";
		FileHelper.WriteCsv(model.CsvPath, model.CsvSeparator, model.Value, model.Column, model.Row, ref error);
		DataGridHelper.UpdateTagError(model.TagError, error);
	}

	[HttpGet("getDashboardStructure/{filename}")]
	public string GetDashboardStructure(string filename)
	{
		if (String.IsNullOrEmpty(filename))
			return "{\"error\": \"Empty dashboard file name\"}";

		string dashboardFilePath = Paths.ProjectPath + "Graphics" +
			Path.DirectorySeparatorChar + "___Quamelin__Dashboards__Quamelin___" +
			Path.DirectorySeparatorChar + filename;

		string dashboardFolderPath = Path.GetFullPath(Paths.ProjectPath + "Graphics" +
			Path.DirectorySeparatorChar + "___Quamelin__Dashboards__Quamelin___" +
			Path.DirectorySeparatorChar);

		if (!Path.GetFullPath(dashboardFilePath).StartsWith(dashboardFolderPath, StringComparison.OrdinalIgnoreCase))
			return "{\"error\": \"Dashboard file doesn't exist\"}";

		if (!SVFile.FileExists(dashboardFilePath))
			return "{\"error\": \"Dashboard file doesn't exist\"}";

		try
		{
			return SVFile.ReadBuffer(dashboardFilePath);
		}
		catch
		{
			return "{\"error\": \"Coudn't read the given dashboard file\"}";
		}
	}
}
