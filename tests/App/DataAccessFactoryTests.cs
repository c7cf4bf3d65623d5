using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Data.Local;
using QUALARA.Mobile.App.Data.Remote;
using Xunit;

namespace QUALARA.Tests.App
{
    public class DataAccessFactoryTests
    {
        // The callers (QUALARAFunctions, DatabaseIntegrity, the view models, 012's facades) all pass
        // LOCAL_DATABASE and cast the result to ILocalQUALARADataAccess.
        [Fact]
        public void LocalTypeGivesTheLocalSQLiteSource()
        {
            ICRSDataAccessFactory factory = new QUALARADataAccessFactory();

            var access = factory.Create(QUALARADataAccessType.LOCAL_DATABASE);

            Assert.IsType<LocalQUALARADataAccess>(access);
            Assert.NotNull(access as ILocalQUALARADataAccess);
        }

        [Fact]
        public void RemoteTypeGivesTheRemoteSourceWhichIsNoLocalOne()
        {
            var access = new QUALARADataAccessFactory().Create(QUALARADataAccessType.REMOTE_DATABASE);

            Assert.IsType<RemoteQUALARADataAccess>(access);
            Assert.Null(access as ILocalQUALARADataAccess);
        }
    }
}
