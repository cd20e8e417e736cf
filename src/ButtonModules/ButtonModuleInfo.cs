/*
 * Holds three values for one button: a module name, a numeric button ID and a label. The ID and
 * name are exposed as properties, while the label is read and written through a GetLabel/SetLabel
 * method pair. Nothing is checked on the way in, so null text or any integer is stored exactly as
 * given.
 */
using System.Runtime.CompilerServices;
using System.Windows;

namespace ButtonModules
{
    class ButtonModuleInfo
    {
        #region "Declaration"
        private string _moduleName;
        private int _buttonID;
        private string _label;
        #endregion

        #region "Basic Properties"
        public string ModuleName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _moduleName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _moduleName = value;
            }
        }

        public int ButtonID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _buttonID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _buttonID = value;
            }
        }

        /// <summary>
        /// Unlike the two properties above, the label is reached only through this method pair.
        /// Code that binds or reflects over properties will not find it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLabel()
        {
            return _label;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLabel(string e)
        {
            _label = e;
        }
        #endregion

        #region "Ini Class"
        /// <summary>
        /// Assigns nothing, so the name and label start as null and the ID as 0 until a caller sets
        /// them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ButtonModuleInfo()
        {
        }
        #endregion
    }
}
