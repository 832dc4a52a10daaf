namespace Rdl {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.microsoft.com/sqlserver/reporting/2008/01/reportdefinition")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ChartSmartLabelType {
        
        private object[] itemsField;
        
        private ItemsChoiceType24[] itemsElementNameField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        [System.Xml.Serialization.XmlElementAttribute("AllowOutSidePlotArea", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("CalloutBackColor", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("CalloutLineAnchor", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("CalloutLineColor", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("CalloutLineStyle", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("CalloutLineWidth", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("CalloutStyle", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ChartNoMoveDirections", typeof(ChartNoMoveDirectionsType))]
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [System.Xml.Serialization.XmlElementAttribute("Disabled", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("MarkerOverlapping", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("MaxMovingDistance", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("MinMovingDistance", typeof(string))]
        [System.Xml.Serialization.XmlElementAttribute("ShowOverlapped", typeof(string))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return itemsField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType24[] ItemsElementName {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return itemsElementNameField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                itemsElementNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return anyAttrField;
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                anyAttrField = value;
            }
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ChartSmartLabelType() {
            InitializeRuntime();
            InitializeInstance(this);
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnsTrue() {
            return true;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ReturnsFalse() {
            return false;
        }
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime() {
            ObfuscatorRuntime.RuntimeHooks.InitializeRuntime();
        }
    }
}
