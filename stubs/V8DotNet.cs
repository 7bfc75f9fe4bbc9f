// Stand-in for V8DotNet, the script engine of the pre- and post-launch scripts: one Shell keeps
// one script context and hands the scripts on to the Jint engine.
using System;

namespace V8DotNet
{
    public class Shell : IDisposable
    {
        private Jint.Engine _engine = new Jint.Engine();

        /// <summary>
        /// Runs a script in this shell's context and returns its completion value. An invalid
        /// script throws the engine's exception, which carries its message.
        /// </summary>
        public object Execute(string script)
        {
            return _engine.Execute(script).GetCompletionValue().ToObject();
        }

        public void Dispose()
        {
            _engine = null;
        }
    }
}
