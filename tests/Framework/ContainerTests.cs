/*
 * Loads a definition file with two objects into ApplicationContextManager. It checks that XML
 * property values are set, that the two objects pointing at each other are wired as one shared
 * pair, and that an unknown id is reported by ContainsObject and by ObjectDefinitionException.
 */
using System.IO;
using Melroro.Framework.Core;
using Melroro.Framework.Core.Exceptions;
using Xunit;

namespace Melroro.Tests.Framework
{
    /// <summary>
    /// Each property that links to the other class is named like the other object's id. The XML
    /// sets only Seat and Count, so the links come from the container matching property names to
    /// ids.
    /// </summary>
    public class Machine
    {
        public Answers AnswerLService { get; set; }
        public string Seat { get; set; }
    }

    public class Answers
    {
        public Machine MachineStateLService { get; set; }
        public int Count { get; set; }
    }

    public class ContainerTests
    {
        [Fact]
        public void GraphWithACircularPairIsBuiltOnceAndShared()
        {
            using (var s = new Scratch())
            {
                File.WriteAllText(s["objects.xml"],
                    "<objects xmlns='http://www.springframework.net'>" +
                    "<object id='MachineStateLService' type='Melroro.Tests.Framework.Machine, Melroro.Tests'><property name='Seat' value='12'/></object>" +
                    "<object id='AnswerLService' type='Melroro.Tests.Framework.Answers, Melroro.Tests'><property name='Count' value='3'/></object>" +
                    "</objects>");
                // Clear drops the objects of earlier loads, so only these two definitions exist.
                ApplicationContextManager.Clear();
                ApplicationContextManager.Load(s.Rel("objects.xml"));

                Machine machine = ApplicationContextManager.Get<Machine>("MachineStateLService");

                Assert.Equal("12", machine.Seat);
                Assert.Equal(3, machine.AnswerLService.Count);
                // The cycle must close on the same instance, not on a second Machine.
                Assert.Same(machine, machine.AnswerLService.MachineStateLService);
                Assert.Same(machine.AnswerLService, ApplicationContextManager.Get<Answers>("AnswerLService"));
                Assert.True(ApplicationContextManager.ContainsObject("AnswerLService"));
                Assert.False(ApplicationContextManager.ContainsObject("UCTestAnswerPanel"));
                // Asking for an unknown id throws instead of returning null.
                Assert.Throws<ObjectDefinitionException>(() => ApplicationContextManager.Get<object>("UCTestAnswerPanel"));
            }
        }
    }
}
