/*
 * Sets up a user control whose data context is a ToolDrawingViewModel resolved from the container.
 */
using System;
using System.Windows.Controls;
using RaldaDor.CloudViewerApplication.ViewModels;
using Unity;

namespace RaldaDor.CloudViewerUI.Controls
{
    /// <summary>
    /// Logica di interazione per ToolDrawingControl.xaml
    /// </summary>
    public partial class ToolDrawingControl : UserControl
    {
        public ToolDrawingControl(IUnityContainer container)
        {
            if (container is null)
                throw new ArgumentException();

            // The data context is assigned before InitializeComponent, so XAML bindings can find
            // the view model as soon as they are created.
            DataContext = container.Resolve<ToolDrawingViewModel>();

            InitializeComponent();
        }
    }
}
