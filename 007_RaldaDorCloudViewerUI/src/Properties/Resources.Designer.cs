namespace RaldaDor.CloudViewerUI.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RaldaDor.CloudViewerUI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ActivatedText {
            get {
                return ResourceManager.GetString("ActivatedText", resourceCulture);
            }
        }
        
        public static string AlreadyFileLoadedText {
            get {
                return ResourceManager.GetString("AlreadyFileLoadedText", resourceCulture);
            }
        }
        
        public static string CloseCloudText {
            get {
                return ResourceManager.GetString("CloseCloudText", resourceCulture);
            }
        }
        
        public static string CloseCloudVerboseText {
            get {
                return ResourceManager.GetString("CloseCloudVerboseText", resourceCulture);
            }
        }
        
        public static string ClosingCloudText {
            get {
                return ResourceManager.GetString("ClosingCloudText", resourceCulture);
            }
        }
        
        public static string CreationText {
            get {
                return ResourceManager.GetString("CreationText", resourceCulture);
            }
        }
        
        public static string DecrementsPointSize {
            get {
                return ResourceManager.GetString("DecrementsPointSize", resourceCulture);
            }
        }
        
        public static string DeletePoint {
            get {
                return ResourceManager.GetString("DeletePoint", resourceCulture);
            }
        }
        
        public static string DeletionText {
            get {
                return ResourceManager.GetString("DeletionText", resourceCulture);
            }
        }
        
        public static string DrawingCommandsText {
            get {
                return ResourceManager.GetString("DrawingCommandsText", resourceCulture);
            }
        }
        
        public static string ExitConfirmText {
            get {
                return ResourceManager.GetString("ExitConfirmText", resourceCulture);
            }
        }
        
        public static string ExitText {
            get {
                return ResourceManager.GetString("ExitText", resourceCulture);
            }
        }
        
        public static string ExitVerboseText {
            get {
                return ResourceManager.GetString("ExitVerboseText", resourceCulture);
            }
        }
        
        public static string FilenameText {
            get {
                return ResourceManager.GetString("FilenameText", resourceCulture);
            }
        }
        
        public static string FileText {
            get {
                return ResourceManager.GetString("FileText", resourceCulture);
            }
        }
        
        public static string HelpText {
            get {
                return ResourceManager.GetString("HelpText", resourceCulture);
            }
        }
        
        public static string HomeText {
            get {
                return ResourceManager.GetString("HomeText", resourceCulture);
            }
        }
        
        public static string IdText {
            get {
                return ResourceManager.GetString("IdText", resourceCulture);
            }
        }
        
        public static string IncrementsPointSize {
            get {
                return ResourceManager.GetString("IncrementsPointSize", resourceCulture);
            }
        }
        
        public static string LastSegmentLenghtText {
            get {
                return ResourceManager.GetString("LastSegmentLenghtText", resourceCulture);
            }
        }
        
        public static string LenghtMText {
            get {
                return ResourceManager.GetString("LenghtMText", resourceCulture);
            }
        }
        
        public static string LenghtText {
            get {
                return ResourceManager.GetString("LenghtText", resourceCulture);
            }
        }
        
        public static string LineText {
            get {
                return ResourceManager.GetString("LineText", resourceCulture);
            }
        }
        
        public static string LoadedText {
            get {
                return ResourceManager.GetString("LoadedText", resourceCulture);
            }
        }
        
        public static string LoadHelpFileError {
            get {
                return ResourceManager.GetString("LoadHelpFileError", resourceCulture);
            }
        }
        
        public static string ModificationText {
            get {
                return ResourceManager.GetString("ModificationText", resourceCulture);
            }
        }
        
        public static string NameText {
            get {
                return ResourceManager.GetString("NameText", resourceCulture);
            }
        }
        
        public static string NumPointsText {
            get {
                return ResourceManager.GetString("NumPointsText", resourceCulture);
            }
        }
        
        public static string OpenFileText {
            get {
                return ResourceManager.GetString("OpenFileText", resourceCulture);
            }
        }

        public static string OpenFileVerboseText {
            get {
                return ResourceManager.GetString("OpenFileVerboseText", resourceCulture);
            }
        }
        
        public static string OrbitText {
            get {
                return ResourceManager.GetString("OrbitText", resourceCulture);
            }
        }
        
        public static string OrthogonalViewText {
            get {
                return ResourceManager.GetString("OrthogonalViewText", resourceCulture);
            }
        }
        
        public static string PanText {
            get {
                return ResourceManager.GetString("PanText", resourceCulture);
            }
        }
        
        public static string PerspectiveViewText {
            get {
                return ResourceManager.GetString("PerspectiveViewText", resourceCulture);
            }
        }
        
        public static string PlanimetricSectionText {
            get {
                return ResourceManager.GetString("PlanimetricSectionText", resourceCulture);
            }
        }
        
        public static string PlyShiftNotTheSameErrorText {
            get {
                return ResourceManager.GetString("PlyShiftNotTheSameErrorText", resourceCulture);
            }
        }
        
        public static string PointSizeDecrementText {
            get {
                return ResourceManager.GetString("PointSizeDecrementText", resourceCulture);
            }
        }
        
        public static string PointSizeIncrementText {
            get {
                return ResourceManager.GetString("PointSizeIncrementText", resourceCulture);
            }
        }
        
        public static string PolylineText {
            get {
                return ResourceManager.GetString("PolylineText", resourceCulture);
            }
        }
        
        public static string ReadPlyErrorText {
            get {
                return ResourceManager.GetString("ReadPlyErrorText", resourceCulture);
            }
        }
        
        public static string RemoveText {
            get {
                return ResourceManager.GetString("RemoveText", resourceCulture);
            }
        }
        
        public static string SaveFileAsText {
            get {
                return ResourceManager.GetString("SaveFileAsText", resourceCulture);
            }
        }
        
        public static string SaveFileText {
            get {
                return ResourceManager.GetString("SaveFileText", resourceCulture);
            }
        }
        
        public static string SimpleSelectionText {
            get {
                return ResourceManager.GetString("SimpleSelectionText", resourceCulture);
            }
        }
        
        public static string ToolAbortText {
            get {
                return ResourceManager.GetString("ToolAbortText", resourceCulture);
            }
        }
        
        public static string ToolConfirmText {
            get {
                return ResourceManager.GetString("ToolConfirmText", resourceCulture);
            }
        }
        
        public static string ToolRemoveLastNodeText {
            get {
                return ResourceManager.GetString("ToolRemoveLastNodeText", resourceCulture);
            }
        }
        
        public static string TypeText {
            get {
                return ResourceManager.GetString("TypeText", resourceCulture);
            }
        }
        
        public static string UnableToReadTheFileText {
            get {
                return ResourceManager.GetString("UnableToReadTheFileText", resourceCulture);
            }
        }
        
        public static string ViewBackText {
            get {
                return ResourceManager.GetString("ViewBackText", resourceCulture);
            }
        }
        
        public static string ViewBottomText {
            get {
                return ResourceManager.GetString("ViewBottomText", resourceCulture);
            }
        }
        
        public static string ViewerInitializationErrorText {
            get {
                return ResourceManager.GetString("ViewerInitializationErrorText", resourceCulture);
            }
        }
        
        public static string ViewFrontText {
            get {
                return ResourceManager.GetString("ViewFrontText", resourceCulture);
            }
        }
        
        public static string ViewLeftText {
            get {
                return ResourceManager.GetString("ViewLeftText", resourceCulture);
            }
        }
        
        public static string ViewRightText {
            get {
                return ResourceManager.GetString("ViewRightText", resourceCulture);
            }
        }
        
        public static string ViewUpText {
            get {
                return ResourceManager.GetString("ViewUpText", resourceCulture);
            }
        }

        public static string ZoomMinusText
        {
            get
            {
                return ResourceManager.GetString("ZoomMinusText", resourceCulture);
            }
        }

        public static string ZoomPlusText {
            get {
                return ResourceManager.GetString("ZoomPlusText", resourceCulture);
            }
        }
        
        public static string ZoomText {
            get {
                return ResourceManager.GetString("ZoomText", resourceCulture);
            }
        }
    }
}
