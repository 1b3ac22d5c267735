// Plain stand-in for the weather simulator (ProgID WeatherSim.Weather): the operator makes the weather unsafe with a file WeatherUnsafe beside the program.
using System;
using System.IO;

namespace WeatherSim
{
    public class Weather
    {
        public bool Connected { get; set; }

        // The operator's switch: unsafe while the file is there
        public bool Safe
        {
            get { return !File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WeatherUnsafe")); }
        }
    }
}
