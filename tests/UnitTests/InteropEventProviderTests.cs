/*
 * Exercises the generated event providers of DalriDex and HSAPPLICATIONLib, each given an
 * InteropConnectionPointStandIn as the component's connection point container. Adding a handler
 * makes the provider advise a sink on the connection point; the test takes that sink from Sinks,
 * casts it to the source interface and calls it as the component would. This checks that handlers
 * receive the arguments and that their writes to ref parameters reach the caller. Removing the
 * last handler, or disposing the provider, unadvises the sink before the release call throws
 * ReleaseFailure, which is why Sinks is empty afterward.
 */
using System;
using System.Linq;
using DalriDex;
using HSAPPLICATIONLib;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// The event providers of both interop libraries, handed a stand-in for the component's
    /// connection point container. On Linux Marshal.ReleaseComObject, which a provider calls once
    /// its last sink is unadvised, throws PlatformNotSupportedException; on Windows it refuses the
    /// managed stand-in with ArgumentException.
    /// </summary>
    public class InteropEventProviderTests
    {
        /// <summary>
        /// The exception type the release call throws on the current OS, as the class summary
        /// explains.
        /// </summary>
        private static readonly Type ReleaseFailure = OperatingSystem.IsWindows() ? typeof(ArgumentException) : typeof(PlatformNotSupportedException);

        [Fact]
        public void DalriDexArcErrorReachesTheHandlerAndItsRefValuesGoBack()
        {
            // The container answers FindConnectionPoint only for the GUID of _DHSArcEvents.
            InteropConnectionPointStandIn component = new InteropConnectionPointStandIn(typeof(_DHSArcEvents));
            _DHSArcEvents_Event events = new _DHSArcEvents_EventProvider(component);
            string source = null;
            _DHSArcEvents_ErrorEventHandler handler = (short number, ref string description, int scode, string src, string helpFile, int helpContext, ref bool cancelDisplay) =>
            {
                source = src;
                description = "handled: " + description;
                cancelDisplay = true;
            };
            // Adding the first handler advises exactly one sink, which Single() below relies on.
            events.Error += handler;

            string text = "no arc";
            bool cancel = false;
            ((_DHSArcEvents)component.Sinks.Values.Single()).Error(3, ref text, 0, "HSArc", "", 0, ref cancel);

            // src arrived as passed, and the handler's writes to description and cancelDisplay
            // came back through the ref arguments.
            Assert.Equal("HSArc", source);
            Assert.Equal("handled: no arc", text);
            Assert.True(cancel);
            // The throw comes from the release after the unadvise, so the sink is already gone.
            Assert.Throws(ReleaseFailure, () => events.Error -= handler);
            Assert.Empty(component.Sinks);
        }

        [Fact]
        public void DalriDexRemovingOneHandlerKeepsTheOtherAndDisposeUnadvisesIt()
        {
            InteropConnectionPointStandIn component = new InteropConnectionPointStandIn(typeof(_DHSArcEvents));
            _DHSArcEvents_EventProvider provider = new _DHSArcEvents_EventProvider(component);
            _DHSArcEvents_Event events = provider;
            bool errorSeen = false;
            // Throws if called, so the DatabaseChange call below proves the handler was really
            // removed.
            _DHSArcEvents_DatabaseChangeEventHandler changed = name => throw new InvalidOperationException("removed handler called");
            events.Error += (short number, ref string description, int scode, string src, string helpFile, int helpContext, ref bool cancelDisplay) => errorSeen = true;
            events.DatabaseChange += changed;

            // The Error handler is still attached, so the one sink stays advised; Single() would
            // fail if removal had dropped it or a second sink existed.
            events.DatabaseChange -= changed;
            _DHSArcEvents remaining = (_DHSArcEvents)component.Sinks.Values.Single();
            // With no DatabaseChange handler left, the sink's call has no effect.
            remaining.DatabaseChange("job");
            string text = "no arc";
            bool cancel = false;
            remaining.Error(3, ref text, 0, "HSArc", "", 0, ref cancel);

            Assert.True(errorSeen);
            // Dispose unadvises the remaining sink, then the release throws.
            Assert.Throws(ReleaseFailure, () => provider.Dispose());
            Assert.Empty(component.Sinks);
        }

        [Fact]
        public void HSApplicationErrorReachesTheHandlerAndItsRefValuesGoBack()
        {
            // The same checks as the DalriDex tests, here for _DHSApplicationEvents.
            InteropConnectionPointStandIn component = new InteropConnectionPointStandIn(typeof(_DHSApplicationEvents));
            _DHSApplicationEvents_Event events = new _DHSApplicationEvents_EventProvider(component);
            string cause = null;
            _DHSApplicationEvents_ErrorEventHandler handler = (short impactLevel, ref string name, int number, string probableCause, string suggestedAction, int helpContextID, ref bool reRaiseError) =>
            {
                cause = probableCause;
                name = "handled by " + name;
                reRaiseError = true;
            };
            events.Error += handler;

            string componentName = "camera";
            bool reRaise = false;
            ((_DHSApplicationEvents)component.Sinks.Values.Single()).Error(2, ref componentName, 7, "no image", "retry", 0, ref reRaise);

            Assert.Equal("no image", cause);
            // The handler's changes to name and reRaiseError reached the caller's variables.
            Assert.Equal("handled by camera", componentName);
            Assert.True(reRaise);
            Assert.Throws(ReleaseFailure, () => events.Error -= handler);
            Assert.Empty(component.Sinks);
        }

        [Fact]
        public void HSApplicationRemovingOneHandlerKeepsTheOtherAndDisposeUnadvisesIt()
        {
            InteropConnectionPointStandIn component = new InteropConnectionPointStandIn(typeof(_DHSApplicationEvents));
            _DHSApplicationEvents_EventProvider provider = new _DHSApplicationEvents_EventProvider(component);
            _DHSApplicationEvents_Event events = provider;
            string done = null;
            _DHSApplicationEvents_DatabaseChangeEventHandler changed = name => throw new InvalidOperationException("removed handler called");
            events.Done += error => done = error;
            events.DatabaseChange += changed;

            // Done keeps the single sink advised after DatabaseChange is removed.
            events.DatabaseChange -= changed;
            _DHSApplicationEvents remaining = (_DHSApplicationEvents)component.Sinks.Values.Single();
            remaining.DatabaseChange("job");
            remaining.Done("ok");

            Assert.Equal("ok", done);
            Assert.Throws(ReleaseFailure, () => provider.Dispose());
            Assert.Empty(component.Sinks);
        }
    }
}
