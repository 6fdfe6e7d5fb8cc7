// Stand-in for Microsoft.Reporting.WinForms (the RDLC report renderer): a LocalReport keeps the report definition,
// parameters and data sources it is given and renders them as plain text (Render returns that text as UTF-8 bytes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public enum ProcessingMode { Local }

    public enum PageCountMode { Estimate }

    public sealed class Warning
    {
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }

    public class ReportParameterInfo
    {
        public string Name { get; internal set; }
    }

    public class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list)
        {
        }
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();

        internal SubreportProcessingEventArgs(string reportPath)
        {
            ReportPath = reportPath;
        }

        public string ReportPath { get; private set; }

        public ReportDataSourceCollection DataSources
        {
            get { return dataSources; }
        }
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class LocalReport : IDisposable
    {
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();
        private readonly List<string> subreports = new List<string>();
        private XDocument definition;

        public event SubreportProcessingEventHandler SubreportProcessing;

        public ReportDataSourceCollection DataSources
        {
            get { return dataSources; }
        }

        public bool EnableExternalImages { get; set; }

        public void LoadReportDefinition(Stream report)
        {
            definition = null;
            if (report == null)
                return;
            try
            {
                if (report.CanSeek)
                    report.Position = 0;
                definition = XDocument.Load(report);
            }
            catch (System.Xml.XmlException)
            {
            }
        }

        public void LoadSubreportDefinition(string reportName, Stream report)
        {
            // the definition is read, as the renderer does (its data come from SubreportProcessing)
            if (report != null)
                report.CopyTo(Stream.Null);
            if (!subreports.Contains(reportName))
                subreports.Add(reportName);
        }

        public void SetParameters(ReportParameter parameter)
        {
            parameters[parameter.Name] = parameter.Value;
        }

        /// <summary>The parameters the report definition declares.</summary>
        public ReportParameterInfoCollection GetParameters()
        {
            // Only Name is filled in here. The real ReportParameterInfo also carries the
            // parameter's data type, prompt and values.
            return new ReportParameterInfoCollection(NamesOf("ReportParameter").Select(n => new ReportParameterInfo { Name = n }).ToList());
        }

        /// <summary>The data sets the report definition declares.</summary>
        public IList<string> GetDataSourceNames()
        {
            return NamesOf("DataSet");
        }

        private List<string> NamesOf(string element)
        {
            if (definition == null)
                return new List<string>();
            return definition.Descendants().Where(e => e.Name.LocalName == element)
                .Select(e => (string)e.Attribute("Name")).Where(n => n != null).Distinct().ToList();
        }

        /// <summary>
        /// Unlike the real LocalReport, which renders to the requested format such as PDF or Excel,
        /// this stub ignores format, deviceInfo and pageCountMode and always returns the RenderText
        /// output as UTF-8 text, with streams and warnings empty.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, PageCountMode pageCountMode, out string mimeType,
            out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            mimeType = "text/plain";
            encoding = "utf-8";
            fileNameExtension = "txt";
            streams = new string[0];
            warnings = new Warning[0];
            return Encoding.UTF8.GetBytes(RenderText());
        }

        /// <summary>The report as text: parameters, then every data source (and subreport) row by row.</summary>
        internal string RenderText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> p in parameters)
                sb.AppendLine(p.Key + ": " + p.Value);
            AppendDataSources(sb, dataSources);
            foreach (string sub in subreports)
            {
                SubreportProcessingEventArgs e = new SubreportProcessingEventArgs(sub);
                // The event is raised once per subreport name on each render. The real report
                // raises it for each subreport instance as it is processed.
                if (SubreportProcessing != null)
                    SubreportProcessing(this, e);
                sb.AppendLine("[" + sub + "]");
                AppendDataSources(sb, e.DataSources);
            }
            return sb.ToString();
        }

        private static void AppendDataSources(StringBuilder sb, IEnumerable<ReportDataSource> sources)
        {
            foreach (ReportDataSource ds in sources)
            {
                sb.AppendLine("== " + ds.Name);
                IEnumerable rows = ds.Value as IEnumerable ?? new[] { ds.Value };
                foreach (object row in rows)
                {
                    if (row == null)
                        continue;
                    sb.AppendLine(string.Join(" | ", TypeDescriptor.GetProperties(row).Cast<PropertyDescriptor>()
                        .Select(pd => pd.Name + "=" + pd.GetValue(row))));
                }
            }
        }

        public void Dispose()
        {
            dataSources.Clear();
            parameters.Clear();
            subreports.Clear();
        }
    }
}
