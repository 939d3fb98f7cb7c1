/*
 * Builds a text call stack for a log message. It then either writes the stack to Unity's error log
 * or appends it as UTF-8 to a StackTrace file under the persistent data path.
 */
using System.Diagnostics ;
using UnityEngine ;
using System.IO ;
using System.Text ;
using System.Reflection ;

internal class TortaDorStackTrace
{
    public static void TraceToConsole(string log)
    {
        Trace(log , false) ;
    }
    public static void TraceToFile(string log)
    {
        Trace(log , true) ;
    }    
    private static void Trace(string log , bool traceToFile)
    {
        StackFrame[] stackFrames = new StackTrace().GetFrames() ;
        string stackString = TortaDorString.LinkString("[CALL STACK]:" , log , "\n") ;
        // Starting at frame 2 skips Trace itself and the public TraceToConsole or TraceToFile
        // wrapper, so the listing begins at their caller.
        for(int i = 2 ; i < stackFrames.Length ; i++)
        {
            MethodBase mb = stackFrames[i].GetMethod() ;
            stackString = TortaDorString.LinkString(stackString , mb.DeclaringType.FullName , " " , mb.Name , " " , stackFrames[i].GetFileLineNumber() ,"\n") ;
        }  
        if(traceToFile)
        {
            // File errors are caught and ignored, so a failed write loses the trace without
            // notice.
            try
            {
                byte[] stream = Encoding.UTF8.GetBytes(stackString) ;
                string file = TortaDorString.LinkString(Application.persistentDataPath , Path.DirectorySeparatorChar , "StackTrace") ;                
                using(FileStream fs = new FileStream(file , FileMode.Append))
                {
                    fs.Write(stream , 0 , stream.Length) ;
                }
            }
            catch(System.Exception)
            {
            }
        }
        else
            UnityEngine.Debug.LogError(stackString) ;
    }
}  
