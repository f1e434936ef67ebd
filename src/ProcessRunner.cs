using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Starts one external process, optionally hidden and with redirected stdio, and queues its stdout
/// lines.
/// </summary>
public sealed class ProcessRunner
{
    private readonly OutputBuffer _consoleQueue = new OutputBuffer();
    private System.Diagnostics.Process _process;
    public bool RedirectOutput;

    /// <summary>
    /// set environment variables if you need to re-write into the process environment
    /// </summary>
    public StringDictionary EnvironmentVariables;

    public string Arguments = string.Empty;
    public string FileName = string.Empty;
    public bool HideWindow = true;

    public ProcessRunner()
    {
    }

    public ProcessRunner(string fileName, string arguments, bool hideWindow, bool redirectOutput)
    {
        FileName = fileName;
        Arguments = arguments;
        HideWindow = hideWindow;
        RedirectOutput = redirectOutput;
    }

    public ProcessRunner(string fileName, string arguments, bool hideWindow, bool redirectOutput, StringDictionary env)
    {
        FileName = fileName;
        Arguments = arguments;
        HideWindow = hideWindow;
        RedirectOutput = redirectOutput;
        EnvironmentVariables = env;
    }

    public bool Start()
    {
        // Only the plain visible, unredirected case goes through the shell; every other
        // combination needs UseShellExecute false.
        if (HideWindow == false && RedirectOutput == false)
        {
            _process = System.Diagnostics.Process.Start(FileName, Arguments);
        }
        else
        {

            var pinfo = new ProcessStartInfo(FileName)
            {
                Arguments = Arguments,
                WorkingDirectory = Path.GetDirectoryName(FileName),
                UseShellExecute = false
            };


            if (EnvironmentVariables != null && EnvironmentVariables.Count > 0)
            {
                foreach (DictionaryEntry entry in EnvironmentVariables)
                {
                    // Keys are upper-cased; a variable that is already set, or the same name
                    // given in two cases, takes the last value.
                    pinfo.EnvironmentVariables[((string)entry.Key).ToUpper()] = (string)entry.Value;
                }
            }


            if (HideWindow)
            {
                pinfo.CreateNoWindow = HideWindow;
                pinfo.WindowStyle = ProcessWindowStyle.Hidden;
            }

            if (RedirectOutput)
            {
                pinfo.RedirectStandardOutput = true;
                pinfo.RedirectStandardInput = true;
                pinfo.RedirectStandardError = true;
            }


            _process = System.Diagnostics.Process.Start(pinfo);


            // Stdout is queued; stderr is drained and dropped, so a full error pipe cannot stop
            // the child. Stdin is left to the caller.
            if (RedirectOutput && _process != null)
            {
                _process.OutputDataReceived += _process_OutputDataReceived;
                _process.BeginOutputReadLine();
                _process.BeginErrorReadLine();
            }
        }

        // Returns true when a process was obtained.
        return _process != null;
    }

    private void _process_OutputDataReceived(object sender, DataReceivedEventArgs e)
    {
        if (e.Data != null)
        {
            // Null marks end of stream and is not queued.
            _consoleQueue.Enqueue(e.Data);
        }
    }

    public bool IsRunning()
    {
        return _process != null && _process.HasExited == false;
    }

    public bool Stop()
    {
        if (IsRunning() == false)
        {
            return true;
        }
        _process.Kill();
        // Waits at most two seconds, so the result can be false if the process is still exiting.
        _process.WaitForExit(2000);
        return IsRunning() == false;
    }
    /// <summary>
    /// console output
    /// </summary>
    /// <returns></returns>
    public OutputBuffer GetOutput()
    {
        return _consoleQueue;
    }

    /// <summary>
    /// write into the process cmd
    /// </summary>
    /// <returns></returns>
    public StreamWriter GetStandardInput()
    {
        // Valid only after a redirected Start; otherwise it throws.
        return _process.StandardInput;
    }

    public int GetExitCode()
    {
        if (_process == null)
        {
            // Reports 0 when nothing was started, which is indistinguishable from a clean exit.
            return 0;
        }

        return _process.ExitCode;
    }

    public void WaitForCompletion()
    {
        _process?.WaitForExit();
    }
}
