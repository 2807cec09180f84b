using System;
using System.IO;
using System.Linq;
using System.Text;
using Wellazo.DesignPatterns;
using Wellazo.Diagnostics.Loggers;
using Wellazo.StateMachines;
using Wellazo.Web;
using Xunit;

namespace Tests.Libs
{
    public class PatternsTests
    {
        public class Settings : Singleton<Settings>
        {
            public Settings() { }
        }

        public class Hidden : Singleton<Hidden>
        {
            protected Hidden() { }
        }

        public class HiddenImpl : Hidden { }

        [Fact]
        public void SingletonKeepsOneInstance()
        {
            var first = Settings.Instance();
            Assert.Same(first, Settings.Instance());
            // Once an instance exists, the public constructor throws. The message is compared
            // verbatim.
            var error = Assert.Throws<Wellazo.Exception>(() => new Settings());
            Assert.Equal("不能显式调用单件类的构造函数或不允许通过创建子类的实例而调用基类的构造函数。", error.Message);
        }

        [Fact]
        public void SingletonWithoutPublicConstructorNeedsTheSubtype()
        {
            // Instance() needs an accessible parameterless constructor. Hidden has only a
            // protected one.
            var error = Assert.Throws<Wellazo.Exception>(() => Hidden.Instance());
            Assert.Equal("不存在默认构造函数。", error.Message);
            Assert.IsType<HiddenImpl>(Hidden.Instance<HiddenImpl>());
            // After a subtype instance is created, Instance() returns that same object. The order
            // of these asserts matters.
            Assert.Same(Hidden.Instance<HiddenImpl>(), Hidden.Instance());
        }

        [Fact]
        public void PoolSharesTheFirstInstanceOfAKey()
        {
            // Pool keys are shared process-wide, and the first instance stored for a key wins.
            // Test keys must therefore not clash.
            var a = new Pool<string, StringBuilder>("pool-key", null).Instance;
            var b = new Pool<string, StringBuilder>("pool-key", new StringBuilder()).Instance;
            Assert.Same(a, b);
            Assert.NotSame(a, new Pool<string, StringBuilder>("other-key", null).Instance);
        }

        public class Node : Group<Node> { }
        public class Leaf : Node, IGroupLeafItem<Node> { }

        [Fact]
        public void GroupAddsEachItemOnceAndLeavesHaveNoItems()
        {
            var group = new Node();
            var child = new Node();
            group.Add(child);
            // Adding an item that is already present is ignored.
            group.Add(child);
            Assert.Same(child, group.Items.Single());
            group.Remove(child);
            Assert.Empty(group.Items);

            var leaf = new Leaf();
            // Leaves ignore Add, and their Items stays null rather than empty.
            leaf.Add(child);
            Assert.Null(leaf.Items);
        }

        class State : IState
        {
            public bool IsCompletedState { get; set; }
            public string Name { get; set; }
        }

        class Result : IResult { }

        [Fact]
        public void StateMachineMovesOnMappedResults()
        {
            State start = new State { Name = "start" }, done = new State { Name = "done", IsCompletedState = true };
            Result ok = new Result(), unknown = new Result();
            var machine = new StateMachine { BeginState = start };
            machine.Add(start, ok, done);
            StateMachineEventArgs seen = null;
            machine.StateChanged += (o, e) => seen = e;

            // An unmapped result from a state that has mappings keeps the state and raises no
            // event.
            Assert.Same(start, machine.ExecuteResult(unknown));
            Assert.Null(seen);
            Assert.Same(done, machine.ExecuteResult(ok));
            Assert.Same(start, seen.Before);
            Assert.Same(done, seen.After);
            Assert.Same(ok, seen.Result);
            // Mapping the same state and result twice throws.
            Assert.Throws<ArgumentException>(() => machine.Add(start, ok, start));
            // A state with no mappings at all throws instead of staying put.
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => machine.ExecuteResult(ok));
        }

        [Fact]
        public void FileLoggerWritesLinesOfTheConfiguredLevels()
        {
            // A fresh section name per run means the log file starts empty.
            var section = Path.Combine(Path.GetTempPath(), "wellazo-log-" + Guid.NewGuid().ToString("N"));
            var logger = new LogerFactory().Create(new NameSectionalizer(section), LogWriterType.FileWriter.Create());
            try
            {
                logger.WriteLine("started", "app");
                // Non-string messages are written through ToString.
                logger.WriteLine(42, "count", MessageLevel.Warning);
                ((ConfigItem)logger.Configer.Current).Level = MessageLevel.Error;
                logger.WriteLine("hidden", "app", MessageLevel.Info);

                var lines = File.ReadAllLines(section + ".log");
                Assert.Equal(2, lines.Length);
                // Each line ends " | category | message | [Level] ", and the level defaults to
                // Info.
                Assert.EndsWith(" | app | started | [Info] ", lines[0]);
                Assert.EndsWith(" | count | 42 | [Warning] ", lines[1]);
                // A default configuration logs every level.
                Assert.Equal(MessageLevel.All, new LogerFactory().Create().Configer.Current.Level);
                Assert.Null(LogWriterType.ConsoleWriter.Create());
            }
            finally
            {
                File.Delete(section + ".log");
            }
        }

        [Fact]
        public void HttpHeaderNamesAndValuesComeFromDescriptions()
        {
            Assert.Equal("Accept-Charset", HttpHeader.GetHeaderKeyString(o => o.AcceptCharset));
            Assert.Equal("Accept-Language", HttpHeader.GetHeaderKeyString(o => o.AcceptLanguage));
            Assert.Equal("Host", HttpHeader.GetHeaderKeyString(o => o.Host));

            var header = new HttpHeader { Pragma = PragmaType.NoCache, AcceptLanguage = Wellazo.Globalization.Language.ChineseSimple };
            Assert.Equal("no-cache", header.Pragma.ToString());
            Assert.Equal("zh-cn", header.AcceptLanguage.ToString());
            Wellazo.Text.String<HttpMethod> method = HttpMethod.Post;
            Assert.Equal("Post", method.ToString());
            header.AddCachControl(CachControlType.MaxAge, "60");
            // A second MaxAge entry throws.
            Assert.Throws<ArgumentException>(() => header.AddCachControl(CachControlType.MaxAge));
            // The charset name has no hyphen.
            Assert.Equal("utf8", Encoding.UTF8.AcceptCharsetName());
        }

        public class Query
        {
            public string Q { get; set; }
            public int Page { get; set; }
        }

        [Fact]
        public void UriHelperAppendsQueryParameters()
        {
            var query = new Query { Q = "abc", Page = 2 };
            Assert.Equal("http://localhost/find?Q=abc&Page=2", new Uri("http://localhost/find").AttachParamters(query, o => o).ToString());
            // Existing query parameters are kept, and the object's properties are appended by
            // name.
            Assert.Equal("http://localhost/find?x=1&Q=abc&Page=2", new Uri("http://localhost/find?x=1").AttachParamters(query, o => o).ToString());
            // A null parameter object gives a null Uri.
            Assert.Null(new Uri("http://localhost/").AttachParamters<Query>(null, o => o));
        }
    }
}
