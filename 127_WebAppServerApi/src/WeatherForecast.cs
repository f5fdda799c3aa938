using System;

namespace WebAppServerApi
{
    /// <summary>
    /// One day's forecast that WeatherForecastController answers.
    /// </summary>
    public class WeatherForecast
    {
        public DateTime Date { get; set; }

        public int TemperatureC { get; set; }

        public string Summary { get; set; }
    }
}
