/*
 * Holds the music store's interface text as several hundred separate string properties, each named
 * by a fixed resource code and backed by its own private field. Every setter stores the new text
 * first and then reports the property's own name. All of these reports go through one private
 * string overload into a single protected virtual method, which is the only place PropertyChanged
 * is raised. A WPF binding that targets a given name re-reads that getter when its name is
 * reported and redraws. Nothing here loads, checks or formats the text, so whoever fills the
 * object must assign each property; until then every getter returns null.
 */
using Evvinor.MVVM;
using Evvinor.Plugin.StoreLib.Models;
using System.ComponentModel;
using System.Windows.Threading;
using Microsoft.Win32;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib;

namespace Evvinor.Plugin.MusicStore.Models
{
    /// <summary>
    /// The class has no constructor, so a new instance starts with every text field null and no
    /// subscribers. Screens bound before the text is assigned show nothing for an entry until that
    /// entry's setter runs. It implements INotifyPropertyChanged itself rather than inheriting a
    /// base model, so the event and the code that raises it sit at the bottom of this class. The
    /// class is not sealed, and the virtual OnPropertyChanged is the single hook through which a
    /// subclass sees every notification from every setter.
    /// </summary>
    public class StringResource : IContentsStoreModel, INotifyPropertyChanged
    {
        #region datas

        //MS_RES0001
        private string _ms_Res0001;
        /// <summary>
        /// Every MS_RES property in this class has this exact shape: a getter that returns the
        /// field as stored and a setter that assigns and then notifies. They differ only in the
        /// field they use and in the name literal they pass. A change to how one entry behaves must
        /// therefore be repeated in each of them, or made once in the shared OnPropertyChanged
        /// methods.
        /// </summary>
        public string MS_RES0001
        {
            // Before any assignment this returns null, because string fields default to null and
            // nothing in the class sets an initial value. Strings are immutable, so a caller
            // cannot change the stored text through the reference it gets back.
            get { return _ms_Res0001; }
            // The field is written before the notification, so a handler that reads MS_RES0001
            // during the PropertyChanged callback already sees the new text. The old and new
            // values are not compared: assigning the same string again raises another
            // notification. Null or an empty string is stored and announced like any other value.
            set { _ms_Res0001 = value; OnPropertyChanged("MS_RES0001"); }
        }

        //MS_RES0002
        private string _ms_Res0002;
        public string MS_RES0002
        {
            get { return _ms_Res0002; }
            // Example: assigning "Buy" to MS_RES0002 writes "Buy" into _ms_Res0002, then calls
            // OnPropertyChanged("MS_RES0002"). That call wraps the name in a
            // PropertyChangedEventArgs and passes it to the virtual overload, which invokes each
            // subscriber with this instance as sender. A binding whose path is MS_RES0002 then
            // reads the getter and gets "Buy".
            set { _ms_Res0002 = value; OnPropertyChanged("MS_RES0002"); }
        }

        //MS_RES0003
        private string _ms_Res0003;
        public string MS_RES0003
        {
            get { return _ms_Res0003; }
            // The literal must spell the property name exactly, upper case and leading zeros
            // included. WPF matches PropertyName against the binding path. A literal naming the
            // field (_ms_Res0003) or a different code would leave screens bound to MS_RES0003
            // showing old text, and no exception would be raised.
            set { _ms_Res0003 = value; OnPropertyChanged("MS_RES0003"); }
        }

        //MS_RES0004
        private string _ms_Res0004;
        public string MS_RES0004
        {
            get { return _ms_Res0004; }
            // An exception thrown by any PropertyChanged subscriber propagates out of this setter
            // to the code that made the assignment. By then _ms_Res0004 already holds the new
            // text, so the stored value has changed even though the caller sees the assignment
            // fail.
            set { _ms_Res0004 = value; OnPropertyChanged("MS_RES0004"); }
        }

        //MS_RES0005
        private string _ms_Res0005;
        public string MS_RES0005
        {
            get { return _ms_Res0005; }
            // Subscribers run synchronously, on the thread that made the assignment and in the
            // order they subscribed. The setter returns only after all of them have finished, so
            // slow handlers slow down every assignment.
            set { _ms_Res0005 = value; OnPropertyChanged("MS_RES0005"); }
        }

        //MS_RES0006
        private string _ms_Res0006;
        public string MS_RES0006
        {
            get { return _ms_Res0006; }
            // If a handler reacts to this notification by assigning another MS_RES property, that
            // inner setter raises its own event before this one returns, so notifications can
            // nest. The entries are independent of one another: setting one never announces or
            // touches any other.
            set { _ms_Res0006 = value; OnPropertyChanged("MS_RES0006"); }
        }

        //MS_RES0007
        private string _ms_Res0007;
        public string MS_RES0007
        {
            get { return _ms_Res0007; }
            set { _ms_Res0007 = value; OnPropertyChanged("MS_RES0007"); }
        }

        //MS_RES0008
        private string _ms_Res0008;
        public string MS_RES0008
        {
            get { return _ms_Res0008; }
            set { _ms_Res0008 = value; OnPropertyChanged("MS_RES0008"); }
        }

        //MS_RES0009
        private string _ms_Res0009;
        public string MS_RES0009
        {
            get { return _ms_Res0009; }
            set { _ms_Res0009 = value; OnPropertyChanged("MS_RES0009"); }
        }

        //MS_RES0010
        private string _ms_Res0010;
        public string MS_RES0010
        {
            get { return _ms_Res0010; }
            // Each assignment creates a new PropertyChangedEventArgs through the private overload.
            // Filling every entry once therefore produces one allocation and one event per
            // property, 370 in all, and each bound screen refreshes once for each entry it uses.
            set { _ms_Res0010 = value; OnPropertyChanged("MS_RES0010"); }
        }

        //MS_RES0011
        private string _ms_Res0011;
        public string MS_RES0011
        {
            get { return _ms_Res0011; }
            // The text is stored exactly as given, with no trimming, escaping or formatting.
            // Leading spaces, line breaks or placeholder markers in the assigned string reach the
            // bound screen unchanged.
            set { _ms_Res0011 = value; OnPropertyChanged("MS_RES0011"); }
        }

        //MS_RES0012
        private string _ms_Res0012;
        public string MS_RES0012
        {
            get { return _ms_Res0012; }
            set { _ms_Res0012 = value; OnPropertyChanged("MS_RES0012"); }
        }

        //MS_RES0013
        private string _ms_Res0013;
        public string MS_RES0013
        {
            get { return _ms_Res0013; }
            set { _ms_Res0013 = value; OnPropertyChanged("MS_RES0013"); }
        }

        //MS_RES0014
        private string _ms_Res0014;
        public string MS_RES0014
        {
            get { return _ms_Res0014; }
            set { _ms_Res0014 = value; OnPropertyChanged("MS_RES0014"); }
        }

        //MS_RES0015
        private string _ms_Res0015;
        public string MS_RES0015
        {
            get { return _ms_Res0015; }
            set { _ms_Res0015 = value; OnPropertyChanged("MS_RES0015"); }
        }

        //MS_RES0016
        private string _ms_Res0016;
        public string MS_RES0016
        {
            get { return _ms_Res0016; }
            // Example: assigning "OK" to MS_RES0016 twice in a row raises two notifications with
            // PropertyName "MS_RES0016". The second one makes bindings re-read a value that has
            // not changed. That costs work but does no harm.
            set { _ms_Res0016 = value; OnPropertyChanged("MS_RES0016"); }
        }

        //MS_RES0017
        private string _ms_Res0017;
        public string MS_RES0017
        {
            get { return _ms_Res0017; }
            set { _ms_Res0017 = value; OnPropertyChanged("MS_RES0017"); }
        }

        //MS_RES0018
        private string _ms_Res0018;
        public string MS_RES0018
        {
            get { return _ms_Res0018; }
            set { _ms_Res0018 = value; OnPropertyChanged("MS_RES0018"); }
        }

        //MS_RES0019
        private string _ms_Res0019;
        public string MS_RES0019
        {
            get { return _ms_Res0019; }
            set { _ms_Res0019 = value; OnPropertyChanged("MS_RES0019"); }
        }

        //MS_RES0020
        private string _ms_Res0020;
        public string MS_RES0020
        {
            get { return _ms_Res0020; }
            set { _ms_Res0020 = value; OnPropertyChanged("MS_RES0020"); }
        }

        //MS_RES0021
        private string _ms_Res0021;
        public string MS_RES0021
        {
            get { return _ms_Res0021; }
            // Example: assigning null to MS_RES0021 after it held text stores null and still
            // raises a notification named "MS_RES0021". The getter then returns null, as it did
            // before the first assignment.
            set { _ms_Res0021 = value; OnPropertyChanged("MS_RES0021"); }
        }

        //MS_RES0022
        private string _ms_Res0022;
        public string MS_RES0022
        {
            get { return _ms_Res0022; }
            set { _ms_Res0022 = value; OnPropertyChanged("MS_RES0022"); }
        }

        //MS_RES0023
        private string _ms_Res0023;
        public string MS_RES0023
        {
            get { return _ms_Res0023; }
            set { _ms_Res0023 = value; OnPropertyChanged("MS_RES0023"); }
        }

        //MS_RES0024
        private string _ms_Res0024;
        public string MS_RES0024
        {
            get { return _ms_Res0024; }
            set { _ms_Res0024 = value; OnPropertyChanged("MS_RES0024"); }
        }

        //MS_RES0025
        private string _ms_Res0025;
        public string MS_RES0025
        {
            get { return _ms_Res0025; }
            set { _ms_Res0025 = value; OnPropertyChanged("MS_RES0025"); }
        }

        //MS_RES0026
        private string _ms_Res0026;
        public string MS_RES0026
        {
            get { return _ms_Res0026; }
            set { _ms_Res0026 = value; OnPropertyChanged("MS_RES0026"); }
        }

        //MS_RES0027
        private string _ms_Res0027;
        public string MS_RES0027
        {
            get { return _ms_Res0027; }
            set { _ms_Res0027 = value; OnPropertyChanged("MS_RES0027"); }
        }

        //MS_RES0028
        private string _ms_Res0028;
        public string MS_RES0028
        {
            get { return _ms_Res0028; }
            set { _ms_Res0028 = value; OnPropertyChanged("MS_RES0028"); }
        }

        //MS_RES0029
        private string _ms_Res0029;
        public string MS_RES0029
        {
            get { return _ms_Res0029; }
            set { _ms_Res0029 = value; OnPropertyChanged("MS_RES0029"); }
        }

        //MS_RES0030
        private string _ms_Res0030;
        public string MS_RES0030
        {
            get { return _ms_Res0030; }
            set { _ms_Res0030 = value; OnPropertyChanged("MS_RES0030"); }
        }

        //MS_RES0031
        private string _ms_Res0031;
        public string MS_RES0031
        {
            get { return _ms_Res0031; }
            set { _ms_Res0031 = value; OnPropertyChanged("MS_RES0031"); }
        }

        //MS_RES0032
        private string _ms_Res0032;
        public string MS_RES0032
        {
            get { return _ms_Res0032; }
            set { _ms_Res0032 = value; OnPropertyChanged("MS_RES0032"); }
        }

        //MS_RES0033
        private string _ms_Res0033;
        public string MS_RES0033
        {
            get { return _ms_Res0033; }
            set { _ms_Res0033 = value; OnPropertyChanged("MS_RES0033"); }
        }

        //MS_RES0034
        private string _ms_Res0034;
        public string MS_RES0034
        {
            get { return _ms_Res0034; }
            set { _ms_Res0034 = value; OnPropertyChanged("MS_RES0034"); }
        }

        //MS_RES0035
        private string _ms_Res0035;
        public string MS_RES0035
        {
            get { return _ms_Res0035; }
            set { _ms_Res0035 = value; OnPropertyChanged("MS_RES0035"); }
        }

        //MS_RES0036
        private string _ms_Res0036;
        public string MS_RES0036
        {
            get { return _ms_Res0036; }
            set { _ms_Res0036 = value; OnPropertyChanged("MS_RES0036"); }
        }

        //MS_RES0037
        private string _ms_Res0037;
        public string MS_RES0037
        {
            get { return _ms_Res0037; }
            set { _ms_Res0037 = value; OnPropertyChanged("MS_RES0037"); }
        }

        //MS_RES0038
        private string _ms_Res0038;
        public string MS_RES0038
        {
            get { return _ms_Res0038; }
            set { _ms_Res0038 = value; OnPropertyChanged("MS_RES0038"); }
        }

        //MS_RES0039
        private string _ms_Res0039;
        public string MS_RES0039
        {
            get { return _ms_Res0039; }
            set { _ms_Res0039 = value; OnPropertyChanged("MS_RES0039"); }
        }

        //MS_RES0040
        private string _ms_Res0040;
        public string MS_RES0040
        {
            get { return _ms_Res0040; }
            // The getter only returns the field, so the re-read that a binding performs after each
            // notification costs nothing beyond the call itself.
            set { _ms_Res0040 = value; OnPropertyChanged("MS_RES0040"); }
        }

        //MS_RES0041
        private string _ms_Res0041;
        public string MS_RES0041
        {
            get { return _ms_Res0041; }
            set { _ms_Res0041 = value; OnPropertyChanged("MS_RES0041"); }
        }

        //MS_RES0042
        private string _ms_Res0042;
        public string MS_RES0042
        {
            get { return _ms_Res0042; }
            set { _ms_Res0042 = value; OnPropertyChanged("MS_RES0042"); }
        }

        //MS_RES0043
        private string _ms_Res0043;
        public string MS_RES0043
        {
            get { return _ms_Res0043; }
            set { _ms_Res0043 = value; OnPropertyChanged("MS_RES0043"); }
        }

        //MS_RES0044
        private string _ms_Res0044;
        public string MS_RES0044
        {
            get { return _ms_Res0044; }
            set { _ms_Res0044 = value; OnPropertyChanged("MS_RES0044"); }
        }

        //MS_RES0045
        private string _ms_Res0045;
        public string MS_RES0045
        {
            get { return _ms_Res0045; }
            set { _ms_Res0045 = value; OnPropertyChanged("MS_RES0045"); }
        }

        //MS_RES0046
        private string _ms_Res0046;
        public string MS_RES0046
        {
            get { return _ms_Res0046; }
            set { _ms_Res0046 = value; OnPropertyChanged("MS_RES0046"); }
        }

        //MS_RES0047
        private string _ms_Res0047;
        public string MS_RES0047
        {
            get { return _ms_Res0047; }
            set { _ms_Res0047 = value; OnPropertyChanged("MS_RES0047"); }
        }

        //MS_RES0048
        private string _ms_Res0048;
        public string MS_RES0048
        {
            get { return _ms_Res0048; }
            set { _ms_Res0048 = value; OnPropertyChanged("MS_RES0048"); }
        }

        //MS_RES0049
        private string _ms_Res0049;
        public string MS_RES0049
        {
            get { return _ms_Res0049; }
            set { _ms_Res0049 = value; OnPropertyChanged("MS_RES0049"); }
        }

        //MS_RES0050
        private string _ms_Res0050;
        public string MS_RES0050
        {
            get { return _ms_Res0050; }
            // The class uses no locking. Writing a string reference is atomic in the runtime, so a
            // reader on another thread sees either the old text or the new text whole, never a
            // mixture. Which thread the event runs on depends only on which thread made the
            // assignment.
            set { _ms_Res0050 = value; OnPropertyChanged("MS_RES0050"); }
        }

        //MS_RES0051
        private string _ms_Res0051;
        public string MS_RES0051
        {
            get { return _ms_Res0051; }
            set { _ms_Res0051 = value; OnPropertyChanged("MS_RES0051"); }
        }

        //MS_RES0052
        private string _ms_Res0052;
        public string MS_RES0052
        {
            get { return _ms_Res0052; }
            set { _ms_Res0052 = value; OnPropertyChanged("MS_RES0052"); }
        }

        //MS_RES0053
        private string _ms_Res0053;
        public string MS_RES0053
        {
            get { return _ms_Res0053; }
            set { _ms_Res0053 = value; OnPropertyChanged("MS_RES0053"); }
        }

        //MS_RES0054
        private string _ms_Res0054;
        public string MS_RES0054
        {
            get { return _ms_Res0054; }
            set { _ms_Res0054 = value; OnPropertyChanged("MS_RES0054"); }
        }

        //MS_RES0055
        private string _ms_Res0055;
        public string MS_RES0055
        {
            get { return _ms_Res0055; }
            set { _ms_Res0055 = value; OnPropertyChanged("MS_RES0055"); }
        }

        //MS_RES0056
        private string _ms_Res0056;
        public string MS_RES0056
        {
            get { return _ms_Res0056; }
            set { _ms_Res0056 = value; OnPropertyChanged("MS_RES0056"); }
        }

        //MS_RES0057
        private string _ms_Res0057;
        public string MS_RES0057
        {
            get { return _ms_Res0057; }
            set { _ms_Res0057 = value; OnPropertyChanged("MS_RES0057"); }
        }

        //MS_RES0058
        private string _ms_Res0058;
        /// <summary>
        /// Because the setter is public, any code holding this instance, including a two-way
        /// binding, can replace this text. Every binding to MS_RES0058 on the same instance
        /// receives the resulting notification.
        /// </summary>
        public string MS_RES0058
        {
            get { return _ms_Res0058; }
            set { _ms_Res0058 = value; OnPropertyChanged("MS_RES0058"); }
        }

        //MS_RES0059
        private string _ms_Res0059;
        public string MS_RES0059
        {
            get { return _ms_Res0059; }
            set { _ms_Res0059 = value; OnPropertyChanged("MS_RES0059"); }
        }

        //MS_RES0060
        private string _ms_Res0060;
        public string MS_RES0060
        {
            get { return _ms_Res0060; }
            set { _ms_Res0060 = value; OnPropertyChanged("MS_RES0060"); }
        }

        //MS_RES0061
        private string _ms_Res0061;
        public string MS_RES0061
        {
            get { return _ms_Res0061; }
            set { _ms_Res0061 = value; OnPropertyChanged("MS_RES0061"); }
        }

        //MS_RES0062
        private string _ms_Res0062;
        public string MS_RES0062
        {
            get { return _ms_Res0062; }
            set { _ms_Res0062 = value; OnPropertyChanged("MS_RES0062"); }
        }

        //MS_RES0063
        private string _ms_Res0063;
        public string MS_RES0063
        {
            get { return _ms_Res0063; }
            set { _ms_Res0063 = value; OnPropertyChanged("MS_RES0063"); }
        }

        //MS_RES0064
        private string _ms_Res0064;
        public string MS_RES0064
        {
            get { return _ms_Res0064; }
            set { _ms_Res0064 = value; OnPropertyChanged("MS_RES0064"); }
        }

        //MS_RES0065
        private string _ms_Res0065;
        public string MS_RES0065
        {
            get { return _ms_Res0065; }
            set { _ms_Res0065 = value; OnPropertyChanged("MS_RES0065"); }
        }

        //MS_RES0066
        private string _ms_Res0066;
        public string MS_RES0066
        {
            get { return _ms_Res0066; }
            set { _ms_Res0066 = value; OnPropertyChanged("MS_RES0066"); }
        }

        //MS_RES0067
        private string _ms_Res0067;
        public string MS_RES0067
        {
            get { return _ms_Res0067; }
            set { _ms_Res0067 = value; OnPropertyChanged("MS_RES0067"); }
        }

        //MS_RES0068
        private string _ms_Res0068;
        public string MS_RES0068
        {
            get { return _ms_Res0068; }
            set { _ms_Res0068 = value; OnPropertyChanged("MS_RES0068"); }
        }

        //MS_RES0069
        private string _ms_Res0069;
        public string MS_RES0069
        {
            get { return _ms_Res0069; }
            set { _ms_Res0069 = value; OnPropertyChanged("MS_RES0069"); }
        }

        //MS_RES0070
        private string _ms_Res0070;
        public string MS_RES0070
        {
            get { return _ms_Res0070; }
            set { _ms_Res0070 = value; OnPropertyChanged("MS_RES0070"); }
        }

        //MS_RES0071
        private string _ms_Res0071;
        public string MS_RES0071
        {
            get { return _ms_Res0071; }
            set { _ms_Res0071 = value; OnPropertyChanged("MS_RES0071"); }
        }

        //MS_RES0072
        private string _ms_Res0072;
        public string MS_RES0072
        {
            get { return _ms_Res0072; }
            set { _ms_Res0072 = value; OnPropertyChanged("MS_RES0072"); }
        }

        //MS_RES0073
        private string _ms_Res0073;
        public string MS_RES0073
        {
            get { return _ms_Res0073; }
            set { _ms_Res0073 = value; OnPropertyChanged("MS_RES0073"); }
        }

        //MS_RES0074
        private string _ms_Res0074;
        public string MS_RES0074
        {
            get { return _ms_Res0074; }
            set { _ms_Res0074 = value; OnPropertyChanged("MS_RES0074"); }
        }

        //MS_RES0075
        private string _ms_Res0075;
        public string MS_RES0075
        {
            get { return _ms_Res0075; }
            set { _ms_Res0075 = value; OnPropertyChanged("MS_RES0075"); }
        }

        //MS_RES0076
        private string _ms_Res0076;
        public string MS_RES0076
        {
            get { return _ms_Res0076; }
            set { _ms_Res0076 = value; OnPropertyChanged("MS_RES0076"); }
        }

        //MS_RES0077
        private string _ms_Res0077;
        public string MS_RES0077
        {
            get { return _ms_Res0077; }
            set { _ms_Res0077 = value; OnPropertyChanged("MS_RES0077"); }
        }

        //MS_RES0078
        private string _ms_Res0078;
        public string MS_RES0078
        {
            get { return _ms_Res0078; }
            set { _ms_Res0078 = value; OnPropertyChanged("MS_RES0078"); }
        }

        //MS_RES0079
        private string _ms_Res0079;
        public string MS_RES0079
        {
            get { return _ms_Res0079; }
            set { _ms_Res0079 = value; OnPropertyChanged("MS_RES0079"); }
        }

        //MS_RES0080
        private string _ms_Res0080;
        public string MS_RES0080
        {
            get { return _ms_Res0080; }
            set { _ms_Res0080 = value; OnPropertyChanged("MS_RES0080"); }
        }

        //MS_RES0081
        private string _ms_Res0081;
        public string MS_RES0081
        {
            get { return _ms_Res0081; }
            set { _ms_Res0081 = value; OnPropertyChanged("MS_RES0081"); }
        }

        //MS_RES0082
        private string _ms_Res0082;
        public string MS_RES0082
        {
            get { return _ms_Res0082; }
            set { _ms_Res0082 = value; OnPropertyChanged("MS_RES0082"); }
        }

        //MS_RES0083
        private string _ms_Res0083;
        public string MS_RES0083
        {
            get { return _ms_Res0083; }
            set { _ms_Res0083 = value; OnPropertyChanged("MS_RES0083"); }
        }

        //MS_RES0084
        private string _ms_Res0084;
        public string MS_RES0084
        {
            get { return _ms_Res0084; }
            set { _ms_Res0084 = value; OnPropertyChanged("MS_RES0084"); }
        }

        //MS_RES0085
        private string _ms_Res0085;
        public string MS_RES0085
        {
            get { return _ms_Res0085; }
            set { _ms_Res0085 = value; OnPropertyChanged("MS_RES0085"); }
        }

        //MS_RES0086
        private string _ms_Res0086;
        public string MS_RES0086
        {
            get { return _ms_Res0086; }
            set { _ms_Res0086 = value; OnPropertyChanged("MS_RES0086"); }
        }

        //MS_RES0087
        private string _ms_Res0087;
        public string MS_RES0087
        {
            get { return _ms_Res0087; }
            set { _ms_Res0087 = value; OnPropertyChanged("MS_RES0087"); }
        }

        //MS_RES0088
        private string _ms_Res0088;
        public string MS_RES0088
        {
            get { return _ms_Res0088; }
            set { _ms_Res0088 = value; OnPropertyChanged("MS_RES0088"); }
        }

        //MS_RES0089
        private string _ms_Res0089;
        public string MS_RES0089
        {
            get { return _ms_Res0089; }
            set { _ms_Res0089 = value; OnPropertyChanged("MS_RES0089"); }
        }

        //MS_RES0090
        private string _ms_Res0090;
        public string MS_RES0090
        {
            get { return _ms_Res0090; }
            set { _ms_Res0090 = value; OnPropertyChanged("MS_RES0090"); }
        }

        //MS_RES0091
        private string _ms_Res0091;
        public string MS_RES0091
        {
            get { return _ms_Res0091; }
            set { _ms_Res0091 = value; OnPropertyChanged("MS_RES0091"); }
        }

        //MS_RES0092
        private string _ms_Res0092;
        public string MS_RES0092
        {
            get { return _ms_Res0092; }
            set { _ms_Res0092 = value; OnPropertyChanged("MS_RES0092"); }
        }

        //MS_RES0093
        private string _ms_Res0093;
        public string MS_RES0093
        {
            get { return _ms_Res0093; }
            set { _ms_Res0093 = value; OnPropertyChanged("MS_RES0093"); }
        }

        //MS_RES0094
        private string _ms_Res0094;
        public string MS_RES0094
        {
            get { return _ms_Res0094; }
            set { _ms_Res0094 = value; OnPropertyChanged("MS_RES0094"); }
        }

        //MS_RES0095
        private string _ms_Res0095;
        public string MS_RES0095
        {
            get { return _ms_Res0095; }
            set { _ms_Res0095 = value; OnPropertyChanged("MS_RES0095"); }
        }

        //MS_RES0096
        private string _ms_Res0096;
        public string MS_RES0096
        {
            get { return _ms_Res0096; }
            set { _ms_Res0096 = value; OnPropertyChanged("MS_RES0096"); }
        }

        //MS_RES0097
        private string _ms_Res0097;
        public string MS_RES0097
        {
            get { return _ms_Res0097; }
            set { _ms_Res0097 = value; OnPropertyChanged("MS_RES0097"); }
        }

        //MS_RES0098
        private string _ms_Res0098;
        public string MS_RES0098
        {
            get { return _ms_Res0098; }
            set { _ms_Res0098 = value; OnPropertyChanged("MS_RES0098"); }
        }

        //MS_RES0099
        private string _ms_Res0099;
        public string MS_RES0099
        {
            get { return _ms_Res0099; }
            set { _ms_Res0099 = value; OnPropertyChanged("MS_RES0099"); }
        }

        //MS_RES0100
        private string _ms_Res0100;
        /// <summary>
        /// The four-digit zero padding is part of the name. A binding path or literal written as
        /// MS_RES100 matches nothing; only MS_RES0100 reaches this property.
        /// </summary>
        public string MS_RES0100
        {
            get { return _ms_Res0100; }
            set { _ms_Res0100 = value; OnPropertyChanged("MS_RES0100"); }
        }

        //MS_RES0101
        private string _ms_Res0101;
        public string MS_RES0101
        {
            get { return _ms_Res0101; }
            set { _ms_Res0101 = value; OnPropertyChanged("MS_RES0101"); }
        }

        //MS_RES0102
        private string _ms_Res0102;
        public string MS_RES0102
        {
            get { return _ms_Res0102; }
            set { _ms_Res0102 = value; OnPropertyChanged("MS_RES0102"); }
        }

        //MS_RES0103
        private string _ms_Res0103;
        public string MS_RES0103
        {
            get { return _ms_Res0103; }
            set { _ms_Res0103 = value; OnPropertyChanged("MS_RES0103"); }
        }

        //MS_RES0104
        private string _ms_Res0104;
        public string MS_RES0104
        {
            get { return _ms_Res0104; }
            set { _ms_Res0104 = value; OnPropertyChanged("MS_RES0104"); }
        }

        //MS_RES0105
        private string _ms_Res0105;
        public string MS_RES0105
        {
            get { return _ms_Res0105; }
            set { _ms_Res0105 = value; OnPropertyChanged("MS_RES0105"); }
        }

        //MS_RES0106
        private string _ms_Res0106;
        public string MS_RES0106
        {
            get { return _ms_Res0106; }
            set { _ms_Res0106 = value; OnPropertyChanged("MS_RES0106"); }
        }

        //MS_RES0107
        private string _ms_Res0107;
        public string MS_RES0107
        {
            get { return _ms_Res0107; }
            set { _ms_Res0107 = value; OnPropertyChanged("MS_RES0107"); }
        }

        //MS_RES0108
        private string _ms_Res0108;
        public string MS_RES0108
        {
            get { return _ms_Res0108; }
            set { _ms_Res0108 = value; OnPropertyChanged("MS_RES0108"); }
        }

        //MS_RES0109
        private string _ms_Res0109;
        public string MS_RES0109
        {
            get { return _ms_Res0109; }
            set { _ms_Res0109 = value; OnPropertyChanged("MS_RES0109"); }
        }

        //MS_RES0110
        private string _ms_Res0110;
        public string MS_RES0110
        {
            get { return _ms_Res0110; }
            set { _ms_Res0110 = value; OnPropertyChanged("MS_RES0110"); }
        }

        //MS_RES0111
        private string _ms_Res0111;
        public string MS_RES0111
        {
            get { return _ms_Res0111; }
            set { _ms_Res0111 = value; OnPropertyChanged("MS_RES0111"); }
        }

        //MS_RES0112
        private string _ms_Res0112;
        public string MS_RES0112
        {
            get { return _ms_Res0112; }
            set { _ms_Res0112 = value; OnPropertyChanged("MS_RES0112"); }
        }

        //MS_RES0113
        private string _ms_Res0113;
        public string MS_RES0113
        {
            get { return _ms_Res0113; }
            set { _ms_Res0113 = value; OnPropertyChanged("MS_RES0113"); }
        }

        //MS_RES0114
        private string _ms_Res0114;
        public string MS_RES0114
        {
            get { return _ms_Res0114; }
            set { _ms_Res0114 = value; OnPropertyChanged("MS_RES0114"); }
        }

        //MS_RES0115
        private string _ms_Res0115;
        public string MS_RES0115
        {
            get { return _ms_Res0115; }
            set { _ms_Res0115 = value; OnPropertyChanged("MS_RES0115"); }
        }

        //MS_RES0116
        private string _ms_Res0116;
        public string MS_RES0116
        {
            get { return _ms_Res0116; }
            set { _ms_Res0116 = value; OnPropertyChanged("MS_RES0116"); }
        }

        //MS_RES0117
        private string _ms_Res0117;
        public string MS_RES0117
        {
            get { return _ms_Res0117; }
            set { _ms_Res0117 = value; OnPropertyChanged("MS_RES0117"); }
        }

        //MS_RES0118
        private string _ms_Res0118;
        public string MS_RES0118
        {
            get { return _ms_Res0118; }
            set { _ms_Res0118 = value; OnPropertyChanged("MS_RES0118"); }
        }

        //MS_RES0119
        private string _ms_Res0119;
        public string MS_RES0119
        {
            get { return _ms_Res0119; }
            set { _ms_Res0119 = value; OnPropertyChanged("MS_RES0119"); }
        }

        //MS_RES0120
        private string _ms_Res0120;
        public string MS_RES0120
        {
            get { return _ms_Res0120; }
            set { _ms_Res0120 = value; OnPropertyChanged("MS_RES0120"); }
        }

        //MS_RES0121
        private string _ms_Res0121;
        public string MS_RES0121
        {
            get { return _ms_Res0121; }
            set { _ms_Res0121 = value; OnPropertyChanged("MS_RES0121"); }
        }

        //MS_RES0122
        private string _ms_Res0122;
        public string MS_RES0122
        {
            get { return _ms_Res0122; }
            set { _ms_Res0122 = value; OnPropertyChanged("MS_RES0122"); }
        }

        //MS_RES0123
        private string _ms_Res0123;
        public string MS_RES0123
        {
            get { return _ms_Res0123; }
            // Each entry is a separate member, not an entry in a keyed collection. Code that holds
            // a resource code as a string at run time has to find the member by that name, and the
            // name must match as exactly as the literal in this setter.
            set { _ms_Res0123 = value; OnPropertyChanged("MS_RES0123"); }
        }

        //MS_RES0124
        private string _ms_Res0124;
        public string MS_RES0124
        {
            get { return _ms_Res0124; }
            set { _ms_Res0124 = value; OnPropertyChanged("MS_RES0124"); }
        }

        //MS_RES0125
        private string _ms_Res0125;
        public string MS_RES0125
        {
            get { return _ms_Res0125; }
            set { _ms_Res0125 = value; OnPropertyChanged("MS_RES0125"); }
        }

        //MS_RES0126
        private string _ms_Res0126;
        public string MS_RES0126
        {
            get { return _ms_Res0126; }
            set { _ms_Res0126 = value; OnPropertyChanged("MS_RES0126"); }
        }

        //MS_RES0127
        private string _ms_Res0127;
        public string MS_RES0127
        {
            get { return _ms_Res0127; }
            set { _ms_Res0127 = value; OnPropertyChanged("MS_RES0127"); }
        }

        //MS_RES0128
        private string _ms_Res0128;
        public string MS_RES0128
        {
            get { return _ms_Res0128; }
            set { _ms_Res0128 = value; OnPropertyChanged("MS_RES0128"); }
        }

        //MS_RES0129
        private string _ms_Res0129;
        public string MS_RES0129
        {
            get { return _ms_Res0129; }
            set { _ms_Res0129 = value; OnPropertyChanged("MS_RES0129"); }
        }

        //MS_RES0130
        private string _ms_Res0130;
        public string MS_RES0130
        {
            get { return _ms_Res0130; }
            set { _ms_Res0130 = value; OnPropertyChanged("MS_RES0130"); }
        }

        //MS_RES0131
        private string _ms_Res0131;
        public string MS_RES0131
        {
            get { return _ms_Res0131; }
            set { _ms_Res0131 = value; OnPropertyChanged("MS_RES0131"); }
        }

        //MS_RES0132
        private string _ms_Res0132;
        public string MS_RES0132
        {
            get { return _ms_Res0132; }
            set { _ms_Res0132 = value; OnPropertyChanged("MS_RES0132"); }
        }

        //MS_RES0133
        private string _ms_Res0133;
        public string MS_RES0133
        {
            get { return _ms_Res0133; }
            set { _ms_Res0133 = value; OnPropertyChanged("MS_RES0133"); }
        }

        //MS_RES0134
        private string _ms_Res0134;
        public string MS_RES0134
        {
            get { return _ms_Res0134; }
            set { _ms_Res0134 = value; OnPropertyChanged("MS_RES0134"); }
        }

        //MS_RES0135
        private string _ms_Res0135;
        public string MS_RES0135
        {
            get { return _ms_Res0135; }
            set { _ms_Res0135 = value; OnPropertyChanged("MS_RES0135"); }
        }

        //MS_RES0136
        private string _ms_Res0136;
        public string MS_RES0136
        {
            get { return _ms_Res0136; }
            set { _ms_Res0136 = value; OnPropertyChanged("MS_RES0136"); }
        }

        //MS_RES0137
        private string _ms_Res0137;
        public string MS_RES0137
        {
            get { return _ms_Res0137; }
            set { _ms_Res0137 = value; OnPropertyChanged("MS_RES0137"); }
        }

        //MS_RES0138
        private string _ms_Res0138;
        public string MS_RES0138
        {
            get { return _ms_Res0138; }
            set { _ms_Res0138 = value; OnPropertyChanged("MS_RES0138"); }
        }

        //MS_RES0139
        private string _ms_Res0139;
        public string MS_RES0139
        {
            get { return _ms_Res0139; }
            set { _ms_Res0139 = value; OnPropertyChanged("MS_RES0139"); }
        }

        //MS_RES0140
        private string _ms_Res0140;
        public string MS_RES0140
        {
            get { return _ms_Res0140; }
            set { _ms_Res0140 = value; OnPropertyChanged("MS_RES0140"); }
        }

        //MS_RES0141
        private string _ms_Res0141;
        public string MS_RES0141
        {
            get { return _ms_Res0141; }
            set { _ms_Res0141 = value; OnPropertyChanged("MS_RES0141"); }
        }

        //MS_RES0142
        private string _ms_Res0142;
        public string MS_RES0142
        {
            get { return _ms_Res0142; }
            set { _ms_Res0142 = value; OnPropertyChanged("MS_RES0142"); }
        }

        //MS_RES0143
        private string _ms_Res0143;
        public string MS_RES0143
        {
            get { return _ms_Res0143; }
            set { _ms_Res0143 = value; OnPropertyChanged("MS_RES0143"); }
        }

        //MS_RES0144
        private string _ms_Res0144;
        public string MS_RES0144
        {
            get { return _ms_Res0144; }
            set { _ms_Res0144 = value; OnPropertyChanged("MS_RES0144"); }
        }

        //MS_RES0145
        private string _ms_Res0145;
        public string MS_RES0145
        {
            get { return _ms_Res0145; }
            set { _ms_Res0145 = value; OnPropertyChanged("MS_RES0145"); }
        }

        //MS_RES0146
        private string _ms_Res0146;
        public string MS_RES0146
        {
            get { return _ms_Res0146; }
            set { _ms_Res0146 = value; OnPropertyChanged("MS_RES0146"); }
        }

        //MS_RES0147
        private string _ms_Res0147;
        public string MS_RES0147
        {
            get { return _ms_Res0147; }
            set { _ms_Res0147 = value; OnPropertyChanged("MS_RES0147"); }
        }

        //MS_RES0148
        private string _ms_Res0148;
        public string MS_RES0148
        {
            get { return _ms_Res0148; }
            set { _ms_Res0148 = value; OnPropertyChanged("MS_RES0148"); }
        }

        //MS_RES0149
        private string _ms_Res0149;
        public string MS_RES0149
        {
            get { return _ms_Res0149; }
            set { _ms_Res0149 = value; OnPropertyChanged("MS_RES0149"); }
        }

        //MS_RES0150
        private string _ms_Res0150;
        public string MS_RES0150
        {
            get { return _ms_Res0150; }
            // A subscriber that needs to react to one particular entry should compare PropertyName
            // with "MS_RES0150" using an exact, case-sensitive comparison. The name it receives is
            // this literal, unchanged.
            set { _ms_Res0150 = value; OnPropertyChanged("MS_RES0150"); }
        }

        //MS_RES0151
        private string _ms_Res0151;
        public string MS_RES0151
        {
            get { return _ms_Res0151; }
            set { _ms_Res0151 = value; OnPropertyChanged("MS_RES0151"); }
        }

        //MS_RES0152
        private string _ms_Res0152;
        public string MS_RES0152
        {
            get { return _ms_Res0152; }
            set { _ms_Res0152 = value; OnPropertyChanged("MS_RES0152"); }
        }

        //MS_RES0153
        private string _ms_Res0153;
        public string MS_RES0153
        {
            get { return _ms_Res0153; }
            set { _ms_Res0153 = value; OnPropertyChanged("MS_RES0153"); }
        }

        //MS_RES0154
        private string _ms_Res0154;
        public string MS_RES0154
        {
            get { return _ms_Res0154; }
            set { _ms_Res0154 = value; OnPropertyChanged("MS_RES0154"); }
        }

        //MS_RES0155
        private string _ms_Res0155;
        public string MS_RES0155
        {
            get { return _ms_Res0155; }
            set { _ms_Res0155 = value; OnPropertyChanged("MS_RES0155"); }
        }

        //MS_RES0156
        private string _ms_Res0156;
        public string MS_RES0156
        {
            get { return _ms_Res0156; }
            set { _ms_Res0156 = value; OnPropertyChanged("MS_RES0156"); }
        }

        //MS_RES0157
        private string _ms_Res0157;
        public string MS_RES0157
        {
            get { return _ms_Res0157; }
            set { _ms_Res0157 = value; OnPropertyChanged("MS_RES0157"); }
        }

        //MS_RES0158
        private string _ms_Res0158;
        public string MS_RES0158
        {
            get { return _ms_Res0158; }
            set { _ms_Res0158 = value; OnPropertyChanged("MS_RES0158"); }
        }

        //MS_RES0159
        private string _ms_Res0159;
        public string MS_RES0159
        {
            get { return _ms_Res0159; }
            set { _ms_Res0159 = value; OnPropertyChanged("MS_RES0159"); }
        }

        //MS_RES0160
        private string _ms_Res0160;
        public string MS_RES0160
        {
            get { return _ms_Res0160; }
            set { _ms_Res0160 = value; OnPropertyChanged("MS_RES0160"); }
        }

        //MS_RES0161
        private string _ms_Res0161;
        public string MS_RES0161
        {
            get { return _ms_Res0161; }
            set { _ms_Res0161 = value; OnPropertyChanged("MS_RES0161"); }
        }

        //MS_RES0162
        private string _ms_Res0162;
        public string MS_RES0162
        {
            get { return _ms_Res0162; }
            set { _ms_Res0162 = value; OnPropertyChanged("MS_RES0162"); }
        }

        //MS_RES0163
        private string _ms_Res0163;
        public string MS_RES0163
        {
            get { return _ms_Res0163; }
            set { _ms_Res0163 = value; OnPropertyChanged("MS_RES0163"); }
        }

        //MS_RES0164
        private string _ms_Res0164;
        public string MS_RES0164
        {
            get { return _ms_Res0164; }
            set { _ms_Res0164 = value; OnPropertyChanged("MS_RES0164"); }
        }

        //MS_RES0165
        private string _ms_Res0165;
        public string MS_RES0165
        {
            get { return _ms_Res0165; }
            set { _ms_Res0165 = value; OnPropertyChanged("MS_RES0165"); }
        }

        //MS_RES0166
        private string _ms_Res0166;
        public string MS_RES0166
        {
            get { return _ms_Res0166; }
            set { _ms_Res0166 = value; OnPropertyChanged("MS_RES0166"); }
        }

        //MS_RES0167
        private string _ms_Res0167;
        public string MS_RES0167
        {
            get { return _ms_Res0167; }
            set { _ms_Res0167 = value; OnPropertyChanged("MS_RES0167"); }
        }

        //MS_RES0168
        private string _ms_Res0168;
        public string MS_RES0168
        {
            get { return _ms_Res0168; }
            set { _ms_Res0168 = value; OnPropertyChanged("MS_RES0168"); }
        }

        //MS_RES0169
        private string _ms_Res0169;
        public string MS_RES0169
        {
            get { return _ms_Res0169; }
            set { _ms_Res0169 = value; OnPropertyChanged("MS_RES0169"); }
        }

        //MS_RES0170
        private string _ms_Res0170;
        public string MS_RES0170
        {
            get { return _ms_Res0170; }
            set { _ms_Res0170 = value; OnPropertyChanged("MS_RES0170"); }
        }

        //MS_RES0171
        private string _ms_Res0171;
        public string MS_RES0171
        {
            get { return _ms_Res0171; }
            set { _ms_Res0171 = value; OnPropertyChanged("MS_RES0171"); }
        }

        //MS_RES0172
        private string _ms_Res0172;
        public string MS_RES0172
        {
            get { return _ms_Res0172; }
            set { _ms_Res0172 = value; OnPropertyChanged("MS_RES0172"); }
        }

        //MS_RES0173
        private string _ms_Res0173;
        public string MS_RES0173
        {
            get { return _ms_Res0173; }
            set { _ms_Res0173 = value; OnPropertyChanged("MS_RES0173"); }
        }

        //MS_RES0174
        private string _ms_Res0174;
        public string MS_RES0174
        {
            get { return _ms_Res0174; }
            set { _ms_Res0174 = value; OnPropertyChanged("MS_RES0174"); }
        }

        //MS_RES0175
        private string _ms_Res0175;
        public string MS_RES0175
        {
            get { return _ms_Res0175; }
            set { _ms_Res0175 = value; OnPropertyChanged("MS_RES0175"); }
        }

        //MS_RES0176
        private string _ms_Res0176;
        public string MS_RES0176
        {
            get { return _ms_Res0176; }
            set { _ms_Res0176 = value; OnPropertyChanged("MS_RES0176"); }
        }

        //MS_RES0177
        private string _ms_Res0177;
        public string MS_RES0177
        {
            get { return _ms_Res0177; }
            set { _ms_Res0177 = value; OnPropertyChanged("MS_RES0177"); }
        }

        //MS_RES0178
        private string _ms_Res0178;
        public string MS_RES0178
        {
            get { return _ms_Res0178; }
            set { _ms_Res0178 = value; OnPropertyChanged("MS_RES0178"); }
        }

        //MS_RES0179
        private string _ms_Res0179;
        public string MS_RES0179
        {
            get { return _ms_Res0179; }
            set { _ms_Res0179 = value; OnPropertyChanged("MS_RES0179"); }
        }

        //MS_RES0180
        private string _ms_Res0180;
        public string MS_RES0180
        {
            get { return _ms_Res0180; }
            set { _ms_Res0180 = value; OnPropertyChanged("MS_RES0180"); }
        }

        //MS_RES0181
        private string _ms_Res0181;
        public string MS_RES0181
        {
            get { return _ms_Res0181; }
            set { _ms_Res0181 = value; OnPropertyChanged("MS_RES0181"); }
        }

        //MS_RES0182
        private string _ms_Res0182;
        public string MS_RES0182
        {
            get { return _ms_Res0182; }
            set { _ms_Res0182 = value; OnPropertyChanged("MS_RES0182"); }
        }

        //MS_RES0183
        private string _ms_Res0183;
        public string MS_RES0183
        {
            get { return _ms_Res0183; }
            set { _ms_Res0183 = value; OnPropertyChanged("MS_RES0183"); }
        }

        //MS_RES0184
        private string _ms_Res0184;
        public string MS_RES0184
        {
            get { return _ms_Res0184; }
            set { _ms_Res0184 = value; OnPropertyChanged("MS_RES0184"); }
        }

        //MS_RES0185
        private string _ms_Res0185;
        public string MS_RES0185
        {
            get { return _ms_Res0185; }
            set { _ms_Res0185 = value; OnPropertyChanged("MS_RES0185"); }
        }

        //MS_RES0186
        private string _ms_Res0186;
        public string MS_RES0186
        {
            get { return _ms_Res0186; }
            set { _ms_Res0186 = value; OnPropertyChanged("MS_RES0186"); }
        }

        //MS_RES0187
        private string _ms_Res0187;
        public string MS_RES0187
        {
            get { return _ms_Res0187; }
            set { _ms_Res0187 = value; OnPropertyChanged("MS_RES0187"); }
        }

        //MS_RES0188
        private string _ms_Res0188;
        public string MS_RES0188
        {
            get { return _ms_Res0188; }
            set { _ms_Res0188 = value; OnPropertyChanged("MS_RES0188"); }
        }

        //MS_RES0189
        private string _ms_Res0189;
        public string MS_RES0189
        {
            get { return _ms_Res0189; }
            set { _ms_Res0189 = value; OnPropertyChanged("MS_RES0189"); }
        }

        //MS_RES0190
        private string _ms_Res0190;
        public string MS_RES0190
        {
            get { return _ms_Res0190; }
            set { _ms_Res0190 = value; OnPropertyChanged("MS_RES0190"); }
        }

        //MS_RES0191
        private string _ms_Res0191;
        public string MS_RES0191
        {
            get { return _ms_Res0191; }
            set { _ms_Res0191 = value; OnPropertyChanged("MS_RES0191"); }
        }

        //MS_RES0192
        private string _ms_Res0192;
        public string MS_RES0192
        {
            get { return _ms_Res0192; }
            set { _ms_Res0192 = value; OnPropertyChanged("MS_RES0192"); }
        }

        //MS_RES0193
        private string _ms_Res0193;
        public string MS_RES0193
        {
            get { return _ms_Res0193; }
            set { _ms_Res0193 = value; OnPropertyChanged("MS_RES0193"); }
        }

        //MS_RES0194
        private string _ms_Res0194;
        public string MS_RES0194
        {
            get { return _ms_Res0194; }
            set { _ms_Res0194 = value; OnPropertyChanged("MS_RES0194"); }
        }

        //MS_RES0195
        private string _ms_Res0195;
        public string MS_RES0195
        {
            get { return _ms_Res0195; }
            set { _ms_Res0195 = value; OnPropertyChanged("MS_RES0195"); }
        }

        //MS_RES0196
        private string _ms_Res0196;
        public string MS_RES0196
        {
            get { return _ms_Res0196; }
            set { _ms_Res0196 = value; OnPropertyChanged("MS_RES0196"); }
        }

        //MS_RES0197
        private string _ms_Res0197;
        public string MS_RES0197
        {
            get { return _ms_Res0197; }
            set { _ms_Res0197 = value; OnPropertyChanged("MS_RES0197"); }
        }

        //MS_RES0198
        private string _ms_Res0198;
        public string MS_RES0198
        {
            get { return _ms_Res0198; }
            set { _ms_Res0198 = value; OnPropertyChanged("MS_RES0198"); }
        }

        //MS_RES0199
        private string _ms_Res0199;
        public string MS_RES0199
        {
            get { return _ms_Res0199; }
            set { _ms_Res0199 = value; OnPropertyChanged("MS_RES0199"); }
        }

        //MS_RES0200
        private string _ms_Res0200;
        public string MS_RES0200
        {
            get { return _ms_Res0200; }
            // Setting one entry does not notify any other entry. A screen that shows text made
            // from MS_RES0200 combined with another entry is refreshed only when the entry it is
            // bound to changes.
            set { _ms_Res0200 = value; OnPropertyChanged("MS_RES0200"); }
        }

        //MS_RES0201
        private string _ms_Res0201;
        public string MS_RES0201
        {
            get { return _ms_Res0201; }
            set { _ms_Res0201 = value; OnPropertyChanged("MS_RES0201"); }
        }

        //MS_RES0202
        private string _ms_Res0202;
        public string MS_RES0202
        {
            get { return _ms_Res0202; }
            set { _ms_Res0202 = value; OnPropertyChanged("MS_RES0202"); }
        }

        //MS_RES0203
        private string _ms_Res0203;
        public string MS_RES0203
        {
            get { return _ms_Res0203; }
            set { _ms_Res0203 = value; OnPropertyChanged("MS_RES0203"); }
        }

        //MS_RES0204
        private string _ms_Res0204;
        public string MS_RES0204
        {
            get { return _ms_Res0204; }
            set { _ms_Res0204 = value; OnPropertyChanged("MS_RES0204"); }
        }

        //MS_RES0205
        private string _ms_Res0205;
        public string MS_RES0205
        {
            get { return _ms_Res0205; }
            set { _ms_Res0205 = value; OnPropertyChanged("MS_RES0205"); }
        }

        //MS_RES0206
        private string _ms_Res0206;
        public string MS_RES0206
        {
            get { return _ms_Res0206; }
            set { _ms_Res0206 = value; OnPropertyChanged("MS_RES0206"); }
        }

        //MS_RES0207
        private string _ms_Res0207;
        public string MS_RES0207
        {
            get { return _ms_Res0207; }
            set { _ms_Res0207 = value; OnPropertyChanged("MS_RES0207"); }
        }

        //MS_RES0208
        private string _ms_Res0208;
        public string MS_RES0208
        {
            get { return _ms_Res0208; }
            set { _ms_Res0208 = value; OnPropertyChanged("MS_RES0208"); }
        }

        //MS_RES0209
        private string _ms_Res0209;
        public string MS_RES0209
        {
            get { return _ms_Res0209; }
            set { _ms_Res0209 = value; OnPropertyChanged("MS_RES0209"); }
        }

        //MS_RES0210
        private string _ms_Res0210;
        public string MS_RES0210
        {
            get { return _ms_Res0210; }
            set { _ms_Res0210 = value; OnPropertyChanged("MS_RES0210"); }
        }

        //MS_RES0211
        private string _ms_Res0211;
        public string MS_RES0211
        {
            get { return _ms_Res0211; }
            set { _ms_Res0211 = value; OnPropertyChanged("MS_RES0211"); }
        }

        //MS_RES0212
        private string _ms_Res0212;
        public string MS_RES0212
        {
            get { return _ms_Res0212; }
            set { _ms_Res0212 = value; OnPropertyChanged("MS_RES0212"); }
        }

        //MS_RES0213
        private string _ms_Res0213;
        public string MS_RES0213
        {
            get { return _ms_Res0213; }
            set { _ms_Res0213 = value; OnPropertyChanged("MS_RES0213"); }
        }

        //MS_RES0214
        private string _ms_Res0214;
        public string MS_RES0214
        {
            get { return _ms_Res0214; }
            set { _ms_Res0214 = value; OnPropertyChanged("MS_RES0214"); }
        }

        //MS_RES0215
        private string _ms_Res0215;
        public string MS_RES0215
        {
            get { return _ms_Res0215; }
            set { _ms_Res0215 = value; OnPropertyChanged("MS_RES0215"); }
        }

        //MS_RES0216
        private string _ms_Res0216;
        public string MS_RES0216
        {
            get { return _ms_Res0216; }
            set { _ms_Res0216 = value; OnPropertyChanged("MS_RES0216"); }
        }

        //MS_RES0217
        private string _ms_Res0217;
        public string MS_RES0217
        {
            get { return _ms_Res0217; }
            set { _ms_Res0217 = value; OnPropertyChanged("MS_RES0217"); }
        }

        //MS_RES0218
        private string _ms_Res0218;
        public string MS_RES0218
        {
            get { return _ms_Res0218; }
            set { _ms_Res0218 = value; OnPropertyChanged("MS_RES0218"); }
        }

        //MS_RES0219
        private string _ms_Res0219;
        public string MS_RES0219
        {
            get { return _ms_Res0219; }
            set { _ms_Res0219 = value; OnPropertyChanged("MS_RES0219"); }
        }

        //MS_RES0220
        private string _ms_Res0220;
        public string MS_RES0220
        {
            get { return _ms_Res0220; }
            set { _ms_Res0220 = value; OnPropertyChanged("MS_RES0220"); }
        }

        //MS_RES0221
        private string _ms_Res0221;
        public string MS_RES0221
        {
            get { return _ms_Res0221; }
            set { _ms_Res0221 = value; OnPropertyChanged("MS_RES0221"); }
        }

        //MS_RES0222
        private string _ms_Res0222;
        public string MS_RES0222
        {
            get { return _ms_Res0222; }
            set { _ms_Res0222 = value; OnPropertyChanged("MS_RES0222"); }
        }

        //MS_RES0223
        private string _ms_Res0223;
        public string MS_RES0223
        {
            get { return _ms_Res0223; }
            set { _ms_Res0223 = value; OnPropertyChanged("MS_RES0223"); }
        }

        //MS_RES0224
        private string _ms_Res0224;
        public string MS_RES0224
        {
            get { return _ms_Res0224; }
            set { _ms_Res0224 = value; OnPropertyChanged("MS_RES0224"); }
        }

        //MS_RES0225
        private string _ms_Res0225;
        public string MS_RES0225
        {
            get { return _ms_Res0225; }
            set { _ms_Res0225 = value; OnPropertyChanged("MS_RES0225"); }
        }

        //MS_RES0226
        private string _ms_Res0226;
        public string MS_RES0226
        {
            get { return _ms_Res0226; }
            set { _ms_Res0226 = value; OnPropertyChanged("MS_RES0226"); }
        }

        //MS_RES0227
        private string _ms_Res0227;
        public string MS_RES0227
        {
            get { return _ms_Res0227; }
            set { _ms_Res0227 = value; OnPropertyChanged("MS_RES0227"); }
        }

        //MS_RES0228
        private string _ms_Res0228;
        public string MS_RES0228
        {
            get { return _ms_Res0228; }
            set { _ms_Res0228 = value; OnPropertyChanged("MS_RES0228"); }
        }

        //MS_RES0229
        private string _ms_Res0229;
        public string MS_RES0229
        {
            get { return _ms_Res0229; }
            set { _ms_Res0229 = value; OnPropertyChanged("MS_RES0229"); }
        }

        //MS_RES0230
        private string _ms_Res0230;
        public string MS_RES0230
        {
            get { return _ms_Res0230; }
            set { _ms_Res0230 = value; OnPropertyChanged("MS_RES0230"); }
        }

        //MS_RES0231
        private string _ms_Res0231;
        public string MS_RES0231
        {
            get { return _ms_Res0231; }
            set { _ms_Res0231 = value; OnPropertyChanged("MS_RES0231"); }
        }

        //MS_RES0232
        private string _ms_Res0232;
        public string MS_RES0232
        {
            get { return _ms_Res0232; }
            set { _ms_Res0232 = value; OnPropertyChanged("MS_RES0232"); }
        }

        //MS_RES0233
        private string _ms_Res0233;
        public string MS_RES0233
        {
            get { return _ms_Res0233; }
            set { _ms_Res0233 = value; OnPropertyChanged("MS_RES0233"); }
        }

        //MS_RES0234
        private string _ms_Res0234;
        public string MS_RES0234
        {
            get { return _ms_Res0234; }
            set { _ms_Res0234 = value; OnPropertyChanged("MS_RES0234"); }
        }

        //MS_RES0235
        private string _ms_Res0235;
        public string MS_RES0235
        {
            get { return _ms_Res0235; }
            set { _ms_Res0235 = value; OnPropertyChanged("MS_RES0235"); }
        }

        //MS_RES0236
        private string _ms_Res0236;
        public string MS_RES0236
        {
            get { return _ms_Res0236; }
            set { _ms_Res0236 = value; OnPropertyChanged("MS_RES0236"); }
        }

        //MS_RES0237
        private string _ms_Res0237;
        public string MS_RES0237
        {
            get { return _ms_Res0237; }
            set { _ms_Res0237 = value; OnPropertyChanged("MS_RES0237"); }
        }

        //MS_RES0238
        private string _ms_Res0238;
        public string MS_RES0238
        {
            get { return _ms_Res0238; }
            set { _ms_Res0238 = value; OnPropertyChanged("MS_RES0238"); }
        }

        //MS_RES0239
        private string _ms_Res0239;
        public string MS_RES0239
        {
            get { return _ms_Res0239; }
            set { _ms_Res0239 = value; OnPropertyChanged("MS_RES0239"); }
        }

        //MS_RES0240
        private string _ms_Res0240;
        public string MS_RES0240
        {
            get { return _ms_Res0240; }
            set { _ms_Res0240 = value; OnPropertyChanged("MS_RES0240"); }
        }

        //MS_RES0241
        private string _ms_Res0241;
        public string MS_RES0241
        {
            get { return _ms_Res0241; }
            set { _ms_Res0241 = value; OnPropertyChanged("MS_RES0241"); }
        }

        //MS_RES0242
        private string _ms_Res0242;
        public string MS_RES0242
        {
            get { return _ms_Res0242; }
            set { _ms_Res0242 = value; OnPropertyChanged("MS_RES0242"); }
        }

        //MS_RES0243
        private string _ms_Res0243;
        public string MS_RES0243
        {
            get { return _ms_Res0243; }
            set { _ms_Res0243 = value; OnPropertyChanged("MS_RES0243"); }
        }

        //MS_RES0244
        private string _ms_Res0244;
        public string MS_RES0244
        {
            get { return _ms_Res0244; }
            set { _ms_Res0244 = value; OnPropertyChanged("MS_RES0244"); }
        }

        //MS_RES0245
        private string _ms_Res0245;
        public string MS_RES0245
        {
            get { return _ms_Res0245; }
            set { _ms_Res0245 = value; OnPropertyChanged("MS_RES0245"); }
        }

        //MS_RES0246
        private string _ms_Res0246;
        public string MS_RES0246
        {
            get { return _ms_Res0246; }
            set { _ms_Res0246 = value; OnPropertyChanged("MS_RES0246"); }
        }

        //MS_RES0247
        private string _ms_Res0247;
        public string MS_RES0247
        {
            get { return _ms_Res0247; }
            set { _ms_Res0247 = value; OnPropertyChanged("MS_RES0247"); }
        }

        //MS_RES0248
        private string _ms_Res0248;
        public string MS_RES0248
        {
            get { return _ms_Res0248; }
            set { _ms_Res0248 = value; OnPropertyChanged("MS_RES0248"); }
        }

        //MS_RES0249
        private string _ms_Res0249;
        public string MS_RES0249
        {
            get { return _ms_Res0249; }
            set { _ms_Res0249 = value; OnPropertyChanged("MS_RES0249"); }
        }

        //MS_RES0250
        private string _ms_Res0250;
        public string MS_RES0250
        {
            get { return _ms_Res0250; }
            // A delegate's invocation list is fixed at the moment it is invoked. If a handler
            // unsubscribes, or a new one subscribes, while this notification is being delivered,
            // the change applies only from the next assignment onward.
            set { _ms_Res0250 = value; OnPropertyChanged("MS_RES0250"); }
        }

        //MS_RES0251
        private string _ms_Res0251;
        public string MS_RES0251
        {
            get { return _ms_Res0251; }
            set { _ms_Res0251 = value; OnPropertyChanged("MS_RES0251"); }
        }

        //MS_RES0252
        private string _ms_Res0252;
        public string MS_RES0252
        {
            get { return _ms_Res0252; }
            set { _ms_Res0252 = value; OnPropertyChanged("MS_RES0252"); }
        }

        //MS_RES0253
        private string _ms_Res0253;
        public string MS_RES0253
        {
            get { return _ms_Res0253; }
            set { _ms_Res0253 = value; OnPropertyChanged("MS_RES0253"); }
        }

        //MS_RES0254
        private string _ms_Res0254;
        public string MS_RES0254
        {
            get { return _ms_Res0254; }
            set { _ms_Res0254 = value; OnPropertyChanged("MS_RES0254"); }
        }

        //MS_RES0255
        private string _ms_Res0255;
        public string MS_RES0255
        {
            get { return _ms_Res0255; }
            set { _ms_Res0255 = value; OnPropertyChanged("MS_RES0255"); }
        }

        //MS_RES0256
        private string _ms_Res0256;
        public string MS_RES0256
        {
            get { return _ms_Res0256; }
            set { _ms_Res0256 = value; OnPropertyChanged("MS_RES0256"); }
        }

        //MS_RES0257
        private string _ms_Res0257;
        public string MS_RES0257
        {
            get { return _ms_Res0257; }
            set { _ms_Res0257 = value; OnPropertyChanged("MS_RES0257"); }
        }

        //MS_RES0258
        private string _ms_Res0258;
        public string MS_RES0258
        {
            get { return _ms_Res0258; }
            set { _ms_Res0258 = value; OnPropertyChanged("MS_RES0258"); }
        }

        //MS_RES0259
        private string _ms_Res0259;
        public string MS_RES0259
        {
            get { return _ms_Res0259; }
            set { _ms_Res0259 = value; OnPropertyChanged("MS_RES0259"); }
        }

        //MS_RES0260
        private string _ms_Res0260;
        public string MS_RES0260
        {
            get { return _ms_Res0260; }
            set { _ms_Res0260 = value; OnPropertyChanged("MS_RES0260"); }
        }

        //MS_RES0261
        private string _ms_Res0261;
        public string MS_RES0261
        {
            get { return _ms_Res0261; }
            set { _ms_Res0261 = value; OnPropertyChanged("MS_RES0261"); }
        }

        //MS_RES0262
        private string _ms_Res0262;
        public string MS_RES0262
        {
            get { return _ms_Res0262; }
            set { _ms_Res0262 = value; OnPropertyChanged("MS_RES0262"); }
        }

        //MS_RES0263
        private string _ms_Res0263;
        public string MS_RES0263
        {
            get { return _ms_Res0263; }
            set { _ms_Res0263 = value; OnPropertyChanged("MS_RES0263"); }
        }

        //MS_RES0264
        private string _ms_Res0264;
        public string MS_RES0264
        {
            get { return _ms_Res0264; }
            set { _ms_Res0264 = value; OnPropertyChanged("MS_RES0264"); }
        }

        //MS_RES0265
        private string _ms_Res0265;
        public string MS_RES0265
        {
            get { return _ms_Res0265; }
            set { _ms_Res0265 = value; OnPropertyChanged("MS_RES0265"); }
        }

        //MS_RES0266
        private string _ms_Res0266;
        public string MS_RES0266
        {
            get { return _ms_Res0266; }
            set { _ms_Res0266 = value; OnPropertyChanged("MS_RES0266"); }
        }

        //MS_RES0267
        private string _ms_Res0267;
        public string MS_RES0267
        {
            get { return _ms_Res0267; }
            set { _ms_Res0267 = value; OnPropertyChanged("MS_RES0267"); }
        }

        //MS_RES0268
        private string _ms_Res0268;
        public string MS_RES0268
        {
            get { return _ms_Res0268; }
            set { _ms_Res0268 = value; OnPropertyChanged("MS_RES0268"); }
        }

        //MS_RES0269
        private string _ms_Res0269;
        public string MS_RES0269
        {
            get { return _ms_Res0269; }
            set { _ms_Res0269 = value; OnPropertyChanged("MS_RES0269"); }
        }

        //MS_RES0270
        private string _ms_Res0270;
        public string MS_RES0270
        {
            get { return _ms_Res0270; }
            set { _ms_Res0270 = value; OnPropertyChanged("MS_RES0270"); }
        }

        //MS_RES0271
        private string _ms_Res0271;
        public string MS_RES0271
        {
            get { return _ms_Res0271; }
            set { _ms_Res0271 = value; OnPropertyChanged("MS_RES0271"); }
        }

        //MS_RES0272
        private string _ms_Res0272;
        public string MS_RES0272
        {
            get { return _ms_Res0272; }
            set { _ms_Res0272 = value; OnPropertyChanged("MS_RES0272"); }
        }

        //MS_RES0273
        private string _ms_Res0273;
        public string MS_RES0273
        {
            get { return _ms_Res0273; }
            set { _ms_Res0273 = value; OnPropertyChanged("MS_RES0273"); }
        }

        //MS_RES0274
        private string _ms_Res0274;
        public string MS_RES0274
        {
            get { return _ms_Res0274; }
            set { _ms_Res0274 = value; OnPropertyChanged("MS_RES0274"); }
        }

        //MS_RES0275
        private string _ms_Res0275;
        public string MS_RES0275
        {
            get { return _ms_Res0275; }
            set { _ms_Res0275 = value; OnPropertyChanged("MS_RES0275"); }
        }

        //MS_RES0276
        private string _ms_Res0276;
        public string MS_RES0276
        {
            get { return _ms_Res0276; }
            set { _ms_Res0276 = value; OnPropertyChanged("MS_RES0276"); }
        }

        //MS_RES0277
        private string _ms_Res0277;
        public string MS_RES0277
        {
            get { return _ms_Res0277; }
            set { _ms_Res0277 = value; OnPropertyChanged("MS_RES0277"); }
        }

        //MS_RES0278
        private string _ms_Res0278;
        public string MS_RES0278
        {
            get { return _ms_Res0278; }
            set { _ms_Res0278 = value; OnPropertyChanged("MS_RES0278"); }
        }

        //MS_RES0279
        private string _ms_Res0279;
        public string MS_RES0279
        {
            get { return _ms_Res0279; }
            set { _ms_Res0279 = value; OnPropertyChanged("MS_RES0279"); }
        }

        //MS_RES0280
        private string _ms_Res0280;
        public string MS_RES0280
        {
            get { return _ms_Res0280; }
            set { _ms_Res0280 = value; OnPropertyChanged("MS_RES0280"); }
        }

        //MS_RES0281
        private string _ms_Res0281;
        public string MS_RES0281
        {
            get { return _ms_Res0281; }
            set { _ms_Res0281 = value; OnPropertyChanged("MS_RES0281"); }
        }

        //MS_RES0282
        private string _ms_Res0282;
        public string MS_RES0282
        {
            get { return _ms_Res0282; }
            set { _ms_Res0282 = value; OnPropertyChanged("MS_RES0282"); }
        }

        //MS_RES0283
        private string _ms_Res0283;
        public string MS_RES0283
        {
            get { return _ms_Res0283; }
            set { _ms_Res0283 = value; OnPropertyChanged("MS_RES0283"); }
        }

        //MS_RES0284
        private string _ms_Res0284;
        public string MS_RES0284
        {
            get { return _ms_Res0284; }
            set { _ms_Res0284 = value; OnPropertyChanged("MS_RES0284"); }
        }

        //MS_RES0285
        private string _ms_Res0285;
        public string MS_RES0285
        {
            get { return _ms_Res0285; }
            set { _ms_Res0285 = value; OnPropertyChanged("MS_RES0285"); }
        }

        //MS_RES0286
        private string _ms_Res0286;
        public string MS_RES0286
        {
            get { return _ms_Res0286; }
            set { _ms_Res0286 = value; OnPropertyChanged("MS_RES0286"); }
        }

        //MS_RES0287
        private string _ms_Res0287;
        public string MS_RES0287
        {
            get { return _ms_Res0287; }
            set { _ms_Res0287 = value; OnPropertyChanged("MS_RES0287"); }
        }

        //MS_RES0288
        private string _ms_Res0288;
        public string MS_RES0288
        {
            get { return _ms_Res0288; }
            set { _ms_Res0288 = value; OnPropertyChanged("MS_RES0288"); }
        }

        //MS_RES0289
        private string _ms_Res0289;
        public string MS_RES0289
        {
            get { return _ms_Res0289; }
            set { _ms_Res0289 = value; OnPropertyChanged("MS_RES0289"); }
        }

        //MS_RES0290
        private string _ms_Res0290;
        public string MS_RES0290
        {
            get { return _ms_Res0290; }
            set { _ms_Res0290 = value; OnPropertyChanged("MS_RES0290"); }
        }

        //MS_RES0291
        private string _ms_Res0291;
        public string MS_RES0291
        {
            get { return _ms_Res0291; }
            set { _ms_Res0291 = value; OnPropertyChanged("MS_RES0291"); }
        }

        //MS_RES0292
        private string _ms_Res0292;
        public string MS_RES0292
        {
            get { return _ms_Res0292; }
            set { _ms_Res0292 = value; OnPropertyChanged("MS_RES0292"); }
        }

        //MS_RES0293
        private string _ms_Res0293;
        public string MS_RES0293
        {
            get { return _ms_Res0293; }
            set { _ms_Res0293 = value; OnPropertyChanged("MS_RES0293"); }
        }

        //MS_RES0294
        private string _ms_Res0294;
        public string MS_RES0294
        {
            get { return _ms_Res0294; }
            set { _ms_Res0294 = value; OnPropertyChanged("MS_RES0294"); }
        }

        //MS_RES0295
        private string _ms_Res0295;
        public string MS_RES0295
        {
            get { return _ms_Res0295; }
            set { _ms_Res0295 = value; OnPropertyChanged("MS_RES0295"); }
        }

        //MS_RES0296
        private string _ms_Res0296;
        public string MS_RES0296
        {
            get { return _ms_Res0296; }
            set { _ms_Res0296 = value; OnPropertyChanged("MS_RES0296"); }
        }

        //MS_RES0297
        private string _ms_Res0297;
        public string MS_RES0297
        {
            get { return _ms_Res0297; }
            set { _ms_Res0297 = value; OnPropertyChanged("MS_RES0297"); }
        }

        //MS_RES0298
        private string _ms_Res0298;
        public string MS_RES0298
        {
            get { return _ms_Res0298; }
            set { _ms_Res0298 = value; OnPropertyChanged("MS_RES0298"); }
        }

        //MS_RES0299
        private string _ms_Res0299;
        public string MS_RES0299
        {
            get { return _ms_Res0299; }
            set { _ms_Res0299 = value; OnPropertyChanged("MS_RES0299"); }
        }

        //MS_RES0300
        private string _ms_Res0300;
        public string MS_RES0300
        {
            get { return _ms_Res0300; }
            // When two threads assign this property at nearly the same time, each setter raises
            // its own event. The field keeps whichever write came last, while the events may reach
            // subscribers in either order. A handler should therefore read the getter rather than
            // assume which value triggered it.
            set { _ms_Res0300 = value; OnPropertyChanged("MS_RES0300"); }
        }

        //MS_RES0301
        private string _ms_Res0301;
        public string MS_RES0301
        {
            get { return _ms_Res0301; }
            set { _ms_Res0301 = value; OnPropertyChanged("MS_RES0301"); }
        }

        //MS_RES0302
        private string _ms_Res0302;
        public string MS_RES0302
        {
            get { return _ms_Res0302; }
            set { _ms_Res0302 = value; OnPropertyChanged("MS_RES0302"); }
        }

        //MS_RES0303
        private string _ms_Res0303;
        public string MS_RES0303
        {
            get { return _ms_Res0303; }
            set { _ms_Res0303 = value; OnPropertyChanged("MS_RES0303"); }
        }

        //MS_RES0304
        private string _ms_Res0304;
        public string MS_RES0304
        {
            get { return _ms_Res0304; }
            set { _ms_Res0304 = value; OnPropertyChanged("MS_RES0304"); }
        }

        //MS_RES0305
        private string _ms_Res0305;
        public string MS_RES0305
        {
            get { return _ms_Res0305; }
            set { _ms_Res0305 = value; OnPropertyChanged("MS_RES0305"); }
        }

        //MS_RES0306
        private string _ms_Res0306;
        public string MS_RES0306
        {
            get { return _ms_Res0306; }
            set { _ms_Res0306 = value; OnPropertyChanged("MS_RES0306"); }
        }

        //MS_RES0307
        private string _ms_Res0307;
        public string MS_RES0307
        {
            get { return _ms_Res0307; }
            set { _ms_Res0307 = value; OnPropertyChanged("MS_RES0307"); }
        }

        //MS_RES0308
        private string _ms_Res0308;
        public string MS_RES0308
        {
            get { return _ms_Res0308; }
            set { _ms_Res0308 = value; OnPropertyChanged("MS_RES0308"); }
        }

        //MS_RES0309
        private string _ms_Res0309;
        public string MS_RES0309
        {
            get { return _ms_Res0309; }
            set { _ms_Res0309 = value; OnPropertyChanged("MS_RES0309"); }
        }

        //MS_RES0310
        private string _ms_Res0310;
        public string MS_RES0310
        {
            get { return _ms_Res0310; }
            set { _ms_Res0310 = value; OnPropertyChanged("MS_RES0310"); }
        }

        //MS_RES0311
        private string _ms_Res0311;
        public string MS_RES0311
        {
            get { return _ms_Res0311; }
            set { _ms_Res0311 = value; OnPropertyChanged("MS_RES0311"); }
        }

        //MS_RES0312
        private string _ms_Res0312;
        public string MS_RES0312
        {
            get { return _ms_Res0312; }
            set { _ms_Res0312 = value; OnPropertyChanged("MS_RES0312"); }
        }

        //MS_RES0313
        private string _ms_Res0313;
        public string MS_RES0313
        {
            get { return _ms_Res0313; }
            set { _ms_Res0313 = value; OnPropertyChanged("MS_RES0313"); }
        }

        //MS_RES0314
        private string _ms_Res0314;
        public string MS_RES0314
        {
            get { return _ms_Res0314; }
            set { _ms_Res0314 = value; OnPropertyChanged("MS_RES0314"); }
        }

        //MS_RES0315
        private string _ms_Res0315;
        public string MS_RES0315
        {
            get { return _ms_Res0315; }
            set { _ms_Res0315 = value; OnPropertyChanged("MS_RES0315"); }
        }

        //MS_RES0316
        private string _ms_Res0316;
        public string MS_RES0316
        {
            get { return _ms_Res0316; }
            set { _ms_Res0316 = value; OnPropertyChanged("MS_RES0316"); }
        }

        //MS_RES0317
        private string _ms_Res0317;
        public string MS_RES0317
        {
            get { return _ms_Res0317; }
            set { _ms_Res0317 = value; OnPropertyChanged("MS_RES0317"); }
        }

        //MS_RES0318
        private string _ms_Res0318;
        public string MS_RES0318
        {
            get { return _ms_Res0318; }
            set { _ms_Res0318 = value; OnPropertyChanged("MS_RES0318"); }
        }

        //MS_RES0319
        private string _ms_Res0319;
        public string MS_RES0319
        {
            get { return _ms_Res0319; }
            set { _ms_Res0319 = value; OnPropertyChanged("MS_RES0319"); }
        }

        //MS_RES0320
        private string _ms_Res0320;
        public string MS_RES0320
        {
            get { return _ms_Res0320; }
            set { _ms_Res0320 = value; OnPropertyChanged("MS_RES0320"); }
        }

        //MS_RES0321
        private string _ms_Res0321;
        public string MS_RES0321
        {
            get { return _ms_Res0321; }
            set { _ms_Res0321 = value; OnPropertyChanged("MS_RES0321"); }
        }

        //MS_RES0322
        private string _ms_Res0322;
        public string MS_RES0322
        {
            get { return _ms_Res0322; }
            set { _ms_Res0322 = value; OnPropertyChanged("MS_RES0322"); }
        }

        //MS_RES0323
        private string _ms_Res0323;
        public string MS_RES0323
        {
            get { return _ms_Res0323; }
            set { _ms_Res0323 = value; OnPropertyChanged("MS_RES0323"); }
        }

        //MS_RES0324
        private string _ms_Res0324;
        public string MS_RES0324
        {
            get { return _ms_Res0324; }
            set { _ms_Res0324 = value; OnPropertyChanged("MS_RES0324"); }
        }

        //MS_RES0325
        private string _ms_Res0325;
        public string MS_RES0325
        {
            get { return _ms_Res0325; }
            set { _ms_Res0325 = value; OnPropertyChanged("MS_RES0325"); }
        }

        //MS_RES0326
        private string _ms_Res0326;
        public string MS_RES0326
        {
            get { return _ms_Res0326; }
            set { _ms_Res0326 = value; OnPropertyChanged("MS_RES0326"); }
        }

        //MS_RES0327
        private string _ms_Res0327;
        public string MS_RES0327
        {
            get { return _ms_Res0327; }
            set { _ms_Res0327 = value; OnPropertyChanged("MS_RES0327"); }
        }

        //MS_RES0328
        private string _ms_Res0328;
        public string MS_RES0328
        {
            get { return _ms_Res0328; }
            set { _ms_Res0328 = value; OnPropertyChanged("MS_RES0328"); }
        }

        //MS_RES0329
        private string _ms_Res0329;
        public string MS_RES0329
        {
            get { return _ms_Res0329; }
            set { _ms_Res0329 = value; OnPropertyChanged("MS_RES0329"); }
        }

        //MS_RES0330
        private string _ms_Res0330;
        public string MS_RES0330
        {
            get { return _ms_Res0330; }
            // The bound screens of other entries are unaffected by this assignment, because only
            // the name "MS_RES0330" is reported.
            set { _ms_Res0330 = value; OnPropertyChanged("MS_RES0330"); }
        }

        //MS_RES0331
        private string _ms_Res0331;
        public string MS_RES0331
        {
            get { return _ms_Res0331; }
            set { _ms_Res0331 = value; OnPropertyChanged("MS_RES0331"); }
        }

        //MS_RES0332
        private string _ms_Res0332;
        public string MS_RES0332
        {
            get { return _ms_Res0332; }
            set { _ms_Res0332 = value; OnPropertyChanged("MS_RES0332"); }
        }

        //MS_RES0333
        private string _ms_Res0333;
        public string MS_RES0333
        {
            get { return _ms_Res0333; }
            set { _ms_Res0333 = value; OnPropertyChanged("MS_RES0333"); }
        }

        //MS_RES0334
        private string _ms_Res0334;
        public string MS_RES0334
        {
            get { return _ms_Res0334; }
            set { _ms_Res0334 = value; OnPropertyChanged("MS_RES0334"); }
        }

        //MS_RES0335
        private string _ms_Res0335;
        public string MS_RES0335
        {
            get { return _ms_Res0335; }
            set { _ms_Res0335 = value; OnPropertyChanged("MS_RES0335"); }
        }

        //MS_RES0336
        private string _ms_Res0336;
        public string MS_RES0336
        {
            get { return _ms_Res0336; }
            set { _ms_Res0336 = value; OnPropertyChanged("MS_RES0336"); }
        }

        //MS_RES0337
        private string _ms_Res0337;
        public string MS_RES0337
        {
            get { return _ms_Res0337; }
            set { _ms_Res0337 = value; OnPropertyChanged("MS_RES0337"); }
        }

        //MS_RES0338
        private string _ms_Res0338;
        public string MS_RES0338
        {
            get { return _ms_Res0338; }
            set { _ms_Res0338 = value; OnPropertyChanged("MS_RES0338"); }
        }

        //MS_RES0339
        private string _ms_Res0339;
        public string MS_RES0339
        {
            get { return _ms_Res0339; }
            set { _ms_Res0339 = value; OnPropertyChanged("MS_RES0339"); }
        }

        //MS_RES0340
        private string _ms_Res0340;
        public string MS_RES0340
        {
            get { return _ms_Res0340; }
            set { _ms_Res0340 = value; OnPropertyChanged("MS_RES0340"); }
        }

        //MS_RES0341
        private string _ms_Res0341;
        public string MS_RES0341
        {
            get { return _ms_Res0341; }
            set { _ms_Res0341 = value; OnPropertyChanged("MS_RES0341"); }
        }

        //MS_RES0342
        private string _ms_Res0342;
        public string MS_RES0342
        {
            get { return _ms_Res0342; }
            set { _ms_Res0342 = value; OnPropertyChanged("MS_RES0342"); }
        }

        //MS_RES0343
        private string _ms_Res0343;
        public string MS_RES0343
        {
            get { return _ms_Res0343; }
            set { _ms_Res0343 = value; OnPropertyChanged("MS_RES0343"); }
        }

        //MS_RES0344
        private string _ms_Res0344;
        public string MS_RES0344
        {
            get { return _ms_Res0344; }
            set { _ms_Res0344 = value; OnPropertyChanged("MS_RES0344"); }
        }

        //MS_RES0345
        private string _ms_Res0345;
        public string MS_RES0345
        {
            get { return _ms_Res0345; }
            set { _ms_Res0345 = value; OnPropertyChanged("MS_RES0345"); }
        }

        //MS_RES0346
        private string _ms_Res0346;
        public string MS_RES0346
        {
            get { return _ms_Res0346; }
            set { _ms_Res0346 = value; OnPropertyChanged("MS_RES0346"); }
        }

        //MS_RES0347
        private string _ms_Res0347;
        public string MS_RES0347
        {
            get { return _ms_Res0347; }
            set { _ms_Res0347 = value; OnPropertyChanged("MS_RES0347"); }
        }

        //MS_RES0348
        private string _ms_Res0348;
        public string MS_RES0348
        {
            get { return _ms_Res0348; }
            set { _ms_Res0348 = value; OnPropertyChanged("MS_RES0348"); }
        }

        //MS_RES0349
        private string _ms_Res0349;
        public string MS_RES0349
        {
            get { return _ms_Res0349; }
            set { _ms_Res0349 = value; OnPropertyChanged("MS_RES0349"); }
        }

        //MS_RES0350
        private string _ms_Res0350;
        public string MS_RES0350
        {
            get { return _ms_Res0350; }
            set { _ms_Res0350 = value; OnPropertyChanged("MS_RES0350"); }
        }

        //MS_RES0351
        private string _ms_Res0351;
        public string MS_RES0351
        {
            get { return _ms_Res0351; }
            set { _ms_Res0351 = value; OnPropertyChanged("MS_RES0351"); }
        }

        //MS_RES0352
        private string _ms_Res0352;
        public string MS_RES0352
        {
            get { return _ms_Res0352; }
            set { _ms_Res0352 = value; OnPropertyChanged("MS_RES0352"); }
        }

        //MS_RES0354
        private string _ms_Res0354;
        /// <summary>
        /// The codes jump from 0352 to 0354 here. Code that builds property names by counting
        /// through a range will find no MS_RES0353 on this class, and a binding to that name finds
        /// no property to read.
        /// </summary>
        public string MS_RES0354
        {
            get { return _ms_Res0354; }
            set { _ms_Res0354 = value; OnPropertyChanged("MS_RES0354"); }
        }

        //MS_RES0355
        private string _ms_Res0355;
        public string MS_RES0355
        {
            get { return _ms_Res0355; }
            set { _ms_Res0355 = value; OnPropertyChanged("MS_RES0355"); }
        }

        //MS_RES0358
        private string _ms_Res0358;
        /// <summary>
        /// The sequence skips from 0355 to 0358, so there is no MS_RES0356 or MS_RES0357 on this
        /// class. From here it runs without further gaps up to 0373.
        /// </summary>
        public string MS_RES0358
        {
            get { return _ms_Res0358; }
            set { _ms_Res0358 = value; OnPropertyChanged("MS_RES0358"); }
        }

        //MS_RES0359
        private string _ms_Res0359;
        public string MS_RES0359
        {
            get { return _ms_Res0359; }
            set { _ms_Res0359 = value; OnPropertyChanged("MS_RES0359"); }
        }

        //MS_RES0360
        private string _ms_Res0360;
        public string MS_RES0360
        {
            get { return _ms_Res0360; }
            set { _ms_Res0360 = value; OnPropertyChanged("MS_RES0360"); }
        }

        //MS_RES0361
        private string _ms_Res0361;
        public string MS_RES0361
        {
            get { return _ms_Res0361; }
            set { _ms_Res0361 = value; OnPropertyChanged("MS_RES0361"); }
        }

        //MS_RES0362
        private string _ms_Res0362;
        public string MS_RES0362
        {
            get { return _ms_Res0362; }
            set { _ms_Res0362 = value; OnPropertyChanged("MS_RES0362"); }
        }

        //MS_RES0363
        private string _ms_Res0363;
        public string MS_RES0363
        {
            get { return _ms_Res0363; }
            set { _ms_Res0363 = value; OnPropertyChanged("MS_RES0363"); }
        }

        //MS_RES0364
        private string _ms_Res0364;
        public string MS_RES0364
        {
            get { return _ms_Res0364; }
            set { _ms_Res0364 = value; OnPropertyChanged("MS_RES0364"); }
        }

        //MS_RES0365
        private string _ms_Res0365;
        public string MS_RES0365
        {
            get { return _ms_Res0365; }
            // The class has no method to reset text in bulk. Clearing an entry means assigning
            // null or an empty string to it, and that clearing is announced like any other change.
            set { _ms_Res0365 = value; OnPropertyChanged("MS_RES0365"); }
        }

        //MS_RES0366
        private string _ms_Res0366;
        public string MS_RES0366
        {
            get { return _ms_Res0366; }
            set { _ms_Res0366 = value; OnPropertyChanged("MS_RES0366"); }
        }

        //MS_RES0367
        private string _ms_Res0367;
        public string MS_RES0367
        {
            get { return _ms_Res0367; }
            set { _ms_Res0367 = value; OnPropertyChanged("MS_RES0367"); }
        }

        //MS_RES0368
        private string _ms_Res0368;
        public string MS_RES0368
        {
            get { return _ms_Res0368; }
            set { _ms_Res0368 = value; OnPropertyChanged("MS_RES0368"); }
        }

        //MS_RES0369
        private string _ms_Res0369;
        public string MS_RES0369
        {
            get { return _ms_Res0369; }
            set { _ms_Res0369 = value; OnPropertyChanged("MS_RES0369"); }
        }

        //MS_RES0370
        private string _ms_Res0370;
        public string MS_RES0370
        {
            get { return _ms_Res0370; }
            set { _ms_Res0370 = value; OnPropertyChanged("MS_RES0370"); }
        }

        //MS_RES0371
        private string _ms_Res0371;
        public string MS_RES0371
        {
            get { return _ms_Res0371; }
            set { _ms_Res0371 = value; OnPropertyChanged("MS_RES0371"); }
        }

        //MS_RES0372
        private string _ms_Res0372;
        public string MS_RES0372
        {
            get { return _ms_Res0372; }
            set { _ms_Res0372 = value; OnPropertyChanged("MS_RES0372"); }
        }

        //MS_RES0373
        private string _ms_Res0373;
        /// <summary>
        /// This is the last entry. Adding a new one means adding a field, a property and a setter
        /// literal that repeats the new property's name exactly; a literal copied from this entry
        /// would keep announcing MS_RES0373.
        /// </summary>
        public string MS_RES0373
        {
            get { return _ms_Res0373; }
            set { _ms_Res0373 = value; OnPropertyChanged("MS_RES0373"); }
        }
        #endregion

        #region onpropertychanged
        /// <summary>
        /// This one event serves all 370 entries. Its delegate is null until the first handler
        /// subscribes, and a subscriber that detaches stops receiving updates for every entry at
        /// once.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every setter ends up here, so a subclass that overrides this method sees every change to
        /// every entry. An override that does not call the base method stops the event from being
        /// raised at all. This is also the only way in that takes ready-made args: a subclass can
        /// pass a null or empty PropertyName, which WPF bindings treat as a change to all
        /// properties, refreshing all text with one event instead of 370.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The null check avoids a NullReferenceException when nothing has subscribed, for
            // instance while the object is being filled before any screen binds to it. In that
            // case an assignment only stores the text.
            if (PropertyChanged != null)
            {
                // Passing this instance as sender lets WPF match the notification to the source
                // object of its bindings. Handlers in the invocation list run one after another;
                // if one throws, the handlers after it are not called and the exception reaches
                // the setter's caller.
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Being private, this overload serves only this class's own setters. It keeps each setter
        /// to a single call with a name literal, and it routes everything through the virtual
        /// overload, so overriding that one method covers every entry.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            // Example: OnPropertyChanged("MS_RES0200") creates args whose PropertyName is
            // "MS_RES0200" and passes them on. The name is not checked against the class's actual
            // properties, so a mistyped literal is passed on unchanged and matches no binding.
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
