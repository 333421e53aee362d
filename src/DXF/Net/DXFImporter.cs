namespace DXF.Net
{
    public class DXFImporter
    {
        /// <summary>
        /// If Module1.afb throws, the finally block deletes the allocation so it does not leak.
        /// </summary>
        unsafe public DXFImporter()
        {
            Test_CreationClass* test_creationclass1 = (Test_CreationClass*)Module1.@new(0x4Cu);
            Test_CreationClass* test_creationclass;
            bool flag = false;
            try
            {
                if (test_creationclass1 != null) {
                    test_creationclass = Module1.afb(test_creationclass1);
                    flag = true;
                }
                else {
                    test_creationclass = null;
                    flag = true;
                }
            }
            finally {
                if (!flag) {
                    Module1.delete((void*)test_creationclass1);
                }
            }
            // From here the field owns the native object. This class never frees it.
            m_Test_CreationClass = test_creationclass;
        }

        unsafe private Test_CreationClass* m_Test_CreationClass;
    }
}
