global using System;
global using System.Collections.Generic;
global using System.Linq;
global using System.Text;
global using System.Text.Json.Serialization;

#pragma warning disable CS1591
