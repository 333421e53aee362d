// Stand-in for the Windows C++ standard library (namespace std) that Module1 was compiled against.
// Module1 reaches these native objects only through pointers handed to its std:: imports, which
// have no library to bind to here, so each is an empty struct.
namespace std
{
	internal struct basic_string { }
	internal struct ios_base { }
	internal struct basic_ios { }
	internal struct basic_streambuf { }
	internal struct basic_ostream
	{
		internal struct sentry { }
	}
	internal struct ci { }
	internal struct ck { }
	internal struct _String_iterator { }
	internal struct _String_const_iterator { }
	internal struct ay { }
	internal struct basic_ofstream { }
	internal struct exception { }
	internal struct logic_error { }
	internal struct runtime_error { }
	internal struct random_access_iterator_tag { }
	internal struct _Range_checked_iterator_tag { }
	internal struct _Different_checked_iterator_base_type_tag { }
}
