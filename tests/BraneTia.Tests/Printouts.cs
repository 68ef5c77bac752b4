/*
 * Reads print jobs out of the CUPS spool folder. LastJob takes the highest number among control
 * files named c plus digits. After waits for the data file and control file of the next number.
 * The data file's PostScript is turned into text by running ps2pdf and then pdftotext, with all
 * white space removed. The copy count comes from the attribute bytes of the control file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

/// <summary>
/// Print jobs that CUPS keeps in its spool: the text of a job's PostScript (through ps2pdf and
/// pdftotext, white space removed) and its copies.
/// </summary>
class Printout
{
    private const string Spool = "/var/spool/cups";

    public string Text;
    public string PostScript;
    public int Copies;

    public static int LastJob()
    {
        // A control file is c followed by its job number. With none present the result is 0, and a
        // name whose rest is not a number makes int.Parse throw.
        return Directory.GetFiles(Spool, "c*").Select(f => int.Parse(Path.GetFileName(f).Substring(1))).DefaultIfEmpty(0).Max();
    }

    /// <summary>
    /// The first job after the given one, or null when none comes.
    /// </summary>
    public static Printout After(int job, int milliseconds = 15000)
    {
        // Both names use five-digit padding. For example, job 41 waits for d00042-001 and c00042.
        string data = string.Format("{0}/d{1:00000}-001", Spool, job + 1);
        string control = string.Format("{0}/c{1:00000}", Spool, job + 1);
        if (!Ui.WaitFor(() => File.Exists(data) && File.Exists(control), milliseconds))
            return null;
        Thread.Sleep(300);
        Printout p = new Printout();
        p.PostScript = File.ReadAllText(data);
        string pdf = Path.Combine(Ui.TempFolder(), "job.pdf");
        Run("ps2pdf", data + " " + pdf);
        p.Text = Regex.Replace(Run("pdftotext", pdf + " -"), @"\s", "");
        byte[] attributes = File.ReadAllBytes(control);
        byte[] name = System.Text.Encoding.ASCII.GetBytes("copies");
        // Scans for the ASCII bytes of "copies". The count is the 4-byte big-endian integer that
        // starts two bytes after the name, so 00 00 00 03 gives 3. Copies stays 0 when the name is
        // not found.
        for (int i = 0; i + name.Length + 6 < attributes.Length; i++)
        {
            if (attributes.Skip(i).Take(name.Length).SequenceEqual(name))
            {
                int at = i + name.Length + 2;
                p.Copies = (attributes[at] << 24) | (attributes[at + 1] << 16) | (attributes[at + 2] << 8) | attributes[at + 3];
                break;
            }
        }
        return p;
    }

    private static string Run(string file, string arguments)
    {
        ProcessStartInfo info = new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (Process process = Process.Start(info))
        {
            // Standard error is redirected but never read. Standard output is read fully before
            // waiting for exit.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }
}
