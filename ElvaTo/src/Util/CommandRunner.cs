/*
 * Runs an external program to completion with no window and redirected streams, and gathers its
 * standard output and error lines into one shared buffer. RealAction resets the status flags and
 * the buffer, wires the line and exit handlers before starting the process, then blocks until the
 * process exits. The exit handler sets CommandExited, sets CommandSuccess only for exit code 0,
 * and raises CommandEnd with the success flag, the collected text and the command line kept in
 * Input. Since every call resets this state, one instance can run commands in sequence, but each
 * run replaces the previous results.
 */
using Serilog;
using System;
using System.Diagnostics;
using System.Text;

namespace ElvaTo.Util
{
    public class CommandRunner
    {
        private bool commandSuccess;
        private bool commandExited;
        private StringBuilder output = new StringBuilder();
        private string input;

        public bool CommandSuccess { get => commandSuccess; set => commandSuccess = value; }
        public bool CommandExited { get => commandExited; set => commandExited = value; }
        public string Input { get => input; set => input = value; }
        public StringBuilder Output { get => output; set => output = value; }
        public event DelReadStdOutput ReadStdOutput;
        public event DelReadErrOutput ReadErrOutput;
        public event DelCommandEnd CommandEnd;

        public void RealAction(string StartFileName,string StartFileArg, string WorkDirectory = "")
        {
            // Resetting here keeps true values from a previous run out of this one; success
            // becomes true again only if this process exits with code 0.
            CommandSuccess = false;
            CommandExited = false;
            if(Output.Length > 0)
            {
                Output.Clear();
            }
            Process p = new Process();
            
            //设置要启动的应用程序
            p.StartInfo.FileName = StartFileName;
            //设定程序执行参数
            p.StartInfo.Arguments = StartFileArg;
            // Kept so CommandEnd can report which command produced the result; file "app.exe" with
            // arguments "-v" gives "app.exe -v".
            Input = $"{StartFileName} {StartFileArg}";

            #region ... 隐藏窗体
            p.StartInfo.CreateNoWindow = true;
            // Redirecting the standard streams requires UseShellExecute to be false.
            p.StartInfo.UseShellExecute = false;
            #endregion
            //关闭Shell的使用    
            p.StartInfo.RedirectStandardInput = true; //重定向输入
            p.StartInfo.RedirectStandardOutput = true; //重定向标准输出
            p.StartInfo.RedirectStandardError = true; //重定向错误输出

            

            //设置工作目录
            if (!string.IsNullOrEmpty(WorkDirectory))
            {
                p.StartInfo.WorkingDirectory = WorkDirectory;
            }
            p.OutputDataReceived += new DataReceivedEventHandler(p_OutputDataReceived);
            p.ErrorDataReceived += new DataReceivedEventHandler(p_ErrorDataReceived);
            // Without this the Exited event is not raised, so CommandExited, CommandSuccess and
            // CommandEnd would never be updated.
            p.EnableRaisingEvents = true;
            p.Exited += new EventHandler(CmdProcess_Exited);

            p.Start(); //启动程序
            // Asynchronous line reading can only begin after Start; it drives the two DataReceived
            // handlers on background threads.
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            // Blocks the caller until the process ends, so RealAction returns only after the run
            // is over.
            p.WaitForExit();
            p.Close();
        }

        public string GetCommandLineOutput()
        {
            return Output.ToString();
        }

        private void p_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                Process proc = sender as Process;
                if (e.Data != null)                   
                {
                
                    if (proc != null)
                    {
                        // Lines are appended without separators, so the line breaks of the output
                        // are lost in the combined text. Both event threads append under one lock.
                        lock (output) output.Append(e.Data);
                    }
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Error lines go into the same buffer as standard output, so the combined text mixes both
        /// streams in the order the appends happen.
        /// </summary>
        private void p_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                Process proc = sender as Process;
                if (e.Data != null)                    
                {
                   
                    if (proc != null)
                    {
                        lock (output) output.Append(e.Data);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Any exception from reading the exit code or from a CommandEnd subscriber is logged here,
        /// not passed on to the thread that raised Exited.
        /// </summary>
        private void CmdProcess_Exited(object sender, EventArgs e)
        {
            Process proc = sender as Process;
            try
            {
                if (proc != null)
                {
                    CommandExited = true;
                    if (proc.ExitCode == 0)
                    {
                        CommandSuccess = true;
                    }
                    CommandEnd?.Invoke(CommandSuccess,Output.ToString(),Input);
                }
            }
            catch(Exception ex)
            {
                Log.Error(ex, ex.Message);
            }
        }
    }
}
