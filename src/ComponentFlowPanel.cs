/*
 * A flow layout panel that can register itself with a container, which then disposes it along with
 * its other components.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

using System.Resources;

public sealed class ComponentFlowPanel : FlowLayoutPanel
{
    private IContainer components;

    // Constructors
    public ComponentFlowPanel()
    {
        this.components = new System.ComponentModel.Container();
    }

    public ComponentFlowPanel(IContainer container)
    {
        // With a null container nothing is registered and components stays null, which Dispose
        // allows for.
        if (container == null) return;

        container.Add(this);
        components = new System.ComponentModel.Container();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)){
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
