/*
 * Works with native vectors that keep first, last and end-of-storage pointers as ints at bytes 4,
 * 8 and 12. The Buy methods allocate, the Construct, Copy and Assign methods fill slots, and the
 * Tidy, Destroy and Deallocate methods tear down fixed-size elements: 56-byte tags, 8-byte albums
 * and 60-byte images. AssignTagVector chains these steps, choosing between overwriting, building
 * into spare capacity, and reallocating through BuyTagVector. The remaining methods are value
 * helpers for points, sizes and rects stored as consecutive ints, ordinal comparison of raw UTF-16
 * strings, fixed-offset accessors for keyboard, mouse and frame objects, and a painter whose every
 * operation is empty.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class NativeModule
{
	/// <summary>
	/// Imports ceil from the C runtime with the cdecl convention; the float overload further down
	/// widens its argument to double and calls this.
	/// </summary>
	[DllImport("msvcr90.dll", EntryPoint = "ceil", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double ceil(double _X);

	/// <summary>
	/// Copies _Right's 56-byte tags into target, reusing storage where possible. Self-assignment
	/// returns at once, and an empty source clears target through dgf. If target already holds at
	/// least count tags, dgw overwrites the front and dgg destroys the tail. If only the capacity
	/// is large enough, the live slots are overwritten and dgx builds the rest after them.
	/// Otherwise the old buffer is destroyed and freed, and a new one is bought for exactly count
	/// tags. Example: source 3 tags, target 2 tags with room for 4, takes the middle path.
	/// </summary>
	internal static unsafe std.hd* AssignTagVector(std.hd* target, std.hd* _Right)
	{
		if (target == _Right)
		{
			return target;
		}
		int* targetFields = (int*)target;
		int* sourceFields = (int*)_Right;
		int sourceFirst = sourceFields[1];
		int sourceLast = sourceFields[2];
		int count = (sourceLast - sourceFirst) / 56;
		if (count == 0)
		{
			dgf(target);
			return target;
		}
		int targetFirst = targetFields[1];
		int targetLast = targetFields[2];
		int targetCount = (targetLast - targetFirst) / 56;
		if ((uint)count <= (uint)targetCount)
		{
			r_TdbTag* newLast = dgw((r_TdbTag*)sourceFirst, (r_TdbTag*)sourceLast, (r_TdbTag*)targetFirst);
			dgg(target, newLast, (r_TdbTag*)targetFields[2]);
			// The new last is first plus count*56, for example first + 168 for 3 tags.
			targetFields[2] = (sourceFields[2] - sourceFields[1]) / 56 * 56 + targetFields[1];
			return target;
		}
		// A target with no buffer counts as capacity 0, so it falls through to reallocation.
		int capacity = targetFirst == 0 ? 0 : (targetFields[3] - targetFirst) / 56;
		if ((uint)count <= (uint)capacity)
		{
			// middle is the first source tag with no live target slot, targetCount*56 bytes past
			// sourceFirst; tags from there on are built by dgx after the old last.
			r_TdbTag* middle = (r_TdbTag*)(targetCount * 56 + sourceFirst);
			dgw((r_TdbTag*)sourceFirst, middle, (r_TdbTag*)targetFirst);
			targetFields[2] = (int)dgx(target, middle, (r_TdbTag*)sourceFields[2], (r_TdbTag*)targetFields[2]);
			return target;
		}
		if (targetFirst != 0)
		{
			dgg(target, (r_TdbTag*)targetFirst, (r_TdbTag*)targetLast);
			delete((void*)targetFields[1]);
		}
		uint newCount = (uint)((sourceFields[2] - sourceFields[1]) / 56);
		if (BuyTagVector(target, newCount))
		{
			targetFields[2] = (int)dgx(target, (r_TdbTag*)sourceFields[1], (r_TdbTag*)sourceFields[2], (r_TdbTag*)targetFields[1]);
		}
		return target;
	}

	/// <summary>
	/// The byte span is divided by 56; for example, 112 bytes give 2 tags.
	/// </summary>
	internal static unsafe uint TagVectorSize(std.hd* vector)
	{
		int* fields = (int*)vector;
		return (uint)((fields[2] - fields[1]) / 56);
	}

	/// <summary>
	/// Resets all three pointers first, so the vector is empty even when this fails, then returns
	/// false for a zero capacity. Capacities above the fixed limit go to dgh before allocation. On
	/// success, first and last point at the new buffer and end lies capacity*56 bytes beyond, for
	/// example first + 560 for 10 tags. Any earlier buffer is not freed here, so callers release it
	/// first.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BuyTagVector(std.hd* vector, uint _Capacity)
	{
		int* fields = (int*)vector;
		fields[1] = 0;
		fields[2] = 0;
		fields[3] = 0;
		if (_Capacity == 0u)
		{
			return false;
		}
		if (76695844u < _Capacity)
		{
			dgh();
		}
		r_TdbTag* buffer = dgj((std.hm*)vector, _Capacity);
		fields[1] = (int)buffer;
		fields[2] = (int)buffer;
		fields[3] = (int)_Capacity * 56 + (int)buffer;
		return true;
	}

	internal static unsafe void ClearHtCounter(DRALEVIO_GmbH.ht* value)
	{
		*(int*)((byte*)value + 40) = 0;
	}

	internal static unsafe void ClearHuCounter(DRALEVIO_GmbH.hu* value)
	{
		*(int*)((byte*)value + 40) = 0;
	}

	/// <summary>
	/// count is ignored here and in the other Deallocate methods; only the storage is released.
	/// </summary>
	internal static unsafe void DeallocateTag(std.hm* allocator, r_TdbTag* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DeallocateThumbnail(std.hn* allocator, r_TdbThumbnail* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Compares only the first field, the element pointer, of the two iterators.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool GuIteratorNotEqual(std.gu* left, std.gu* _Right)
	{
		return *(int*)left != *(int*)_Right;
	}

	/// <summary>
	/// Copies 4-byte string handles forward, assigning each through csn, and returns the slot just
	/// past the last one copied; for an empty range that is _Dest. Because it runs forward, _Dest
	/// must not start inside (_First, _Last).
	/// </summary>
	internal static unsafe ATL.ak* CopyStrings(ATL.ak* _First, ATL.ak* _Last, ATL.ak* _Dest)
	{
		ATL.ak* destination = _Dest;
		for (ATL.ak* source = _First; source != _Last; source = (ATL.ak*)((byte*)source + 4))
		{
			csn((ATL.an*)destination, (ATL.an*)source);
			destination = (ATL.ak*)((byte*)destination + 4);
		}
		return destination;
	}

	/// <summary>
	/// Assigns member by member at fixed offsets: ints at 8 and 12, the binary at 16 through deb,
	/// ints at 28 to 40, a byte at 44, and the lookup key at 48. The key's vector goes through dfa,
	/// its string at +16 through csn, and its int at +20 by plain copy.
	/// </summary>
	internal static unsafe r_TdbThumbnail* AssignThumbnail(r_TdbThumbnail* target, r_TdbThumbnail* source)
	{
		int* targetFields = (int*)target;
		int* sourceFields = (int*)source;
		targetFields[2] = sourceFields[2];
		targetFields[3] = sourceFields[3];
		k_Binary* sourceBinary = (k_Binary*)((byte*)source + 16);
		k_Binary* targetBinary = (k_Binary*)((byte*)target + 16);
		if (sourceBinary != targetBinary)
		{
			// deb gets the source data pointer from +0, the length from +4, and the flag byte at
			// +8 for both of its boolean arguments. The whole step is skipped when source and
			// target are the same thumbnail.
			bool ownsData = *((byte*)sourceBinary + 8) != 0;
			deb(targetBinary, *(int*)sourceBinary, (uint)*((int*)sourceBinary + 1), ownsData, ownsData);
		}
		targetFields[7] = sourceFields[7];
		targetFields[8] = sourceFields[8];
		targetFields[9] = sourceFields[9];
		targetFields[10] = sourceFields[10];
		*((byte*)target + 44) = *((byte*)source + 44);
		r_TdbEntryLookUpKey* sourceKey = (r_TdbEntryLookUpKey*)((byte*)source + 48);
		r_TdbEntryLookUpKey* targetKey = (r_TdbEntryLookUpKey*)((byte*)target + 48);
		dfa((std.ao*)targetKey, (std.ao*)sourceKey);
		csn((ATL.an*)((byte*)targetKey + 16), (ATL.an*)((byte*)sourceKey + 16));
		*(int*)((byte*)targetKey + 20) = *(int*)((byte*)sourceKey + 20);
		return target;
	}

	/// <summary>
	/// Follows the ConstructNp pattern with dee and a count of 1. A null slot still sets
	/// constructed, so the finally block deletes only when dee throws. ConstructThumbnail,
	/// ConstructAlbum and ConstructImage below do the same with deg, dic and dej.
	/// </summary>
	internal static unsafe void ConstructTag(std.hm* allocator, r_TdbTag* _Ptr, r_TdbTag* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				dee(_Ptr, _Val, 1);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	internal static unsafe void ConstructThumbnail(std.hn* allocator, r_TdbThumbnail* _Ptr, r_TdbThumbnail* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				deg(_Ptr, _Val, 1);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Destroys [first, last) through ctp with a default _Nonscalar_ptr_iterator_tag, frees the
	/// buffer, then zeroes all three pointers even when no buffer existed.
	/// </summary>
	internal static unsafe void TidyAoVector(std.ao* vector)
	{
		int* fields = (int*)vector;
		uint first = (uint)fields[1];
		if (first != 0u)
		{
			std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
			ctp(first, fields[2], (std.ar*)vector, tag);
			delete((void*)fields[1]);
		}
		fields[1] = 0;
		fields[2] = 0;
		fields[3] = 0;
	}

	/// <summary>
	/// Both exception destructors run crf on the object viewed as its exception base.
	/// </summary>
	internal static unsafe void DestroyRetryException(k_RetryException* exception)
	{
		crf((DRALEVIO_GmbH.k_ExceptionBase*)exception);
	}

	internal static unsafe void DestroySessionExpiredException(k_SessionExpiredException* exception)
	{
		crf((DRALEVIO_GmbH.k_ExceptionBase*)exception);
	}

	/// <summary>
	/// Performs the same shared-string copy as r_FindIdPredicate.Copy: the header 16 bytes before
	/// the characters goes to csx, and the result's characters are stored.
	/// </summary>
	[SpecialName]
	internal static unsafe r_MatchImageInfo* CopyMatchImageInfo(r_MatchImageInfo* target, r_MatchImageInfo* source)
	{
		ATL.CStringData* data = csx(*(int*)source - 16);
		*(int*)target = (int)((byte*)data + 16);
		return target;
	}

	/// <summary>
	/// Two strings are equal when CompareStrings returns 0. Only str2's character pointer is
	/// null-checked, and a null is reported to cqr with a fixed code.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringsEqual(ATL.ak* str1, ATL.ak* str2)
	{
		char* other = (char*)*(int*)str2;
		if (other == null)
		{
			cqr(-2147467259);
		}
		return CompareStrings((char*)*(int*)str1, other) == 0;
	}

	/// <summary>
	/// Starts with all three pointers null; DestroyAlbumVector later releases storage through
	/// TidyAlbumVector. InitImageVector and DestroyImageVector pair the same way.
	/// </summary>
	internal static unsafe std.io* InitAlbumVector(std.io* vector)
	{
		int* fields = (int*)vector;
		fields[1] = 0;
		fields[2] = 0;
		fields[3] = 0;
		return vector;
	}

	internal static unsafe void DestroyAlbumVector(std.io* vector)
	{
		TidyAlbumVector(vector);
	}

	internal static unsafe std.gr* InitImageVector(std.gr* vector)
	{
		int* fields = (int*)vector;
		fields[1] = 0;
		fields[2] = 0;
		fields[3] = 0;
		return vector;
	}

	internal static unsafe void DestroyImageVector(std.gr* vector)
	{
		TidyImageVector(vector);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IuIteratorNotEqual(std.iu* left, std.iu* _Right)
	{
		return *(int*)left != *(int*)_Right;
	}

	/// <summary>
	/// Works like BuyTagVector with 8-byte albums and a limit handled by dja; for example, 4 albums
	/// give end = first + 32.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BuyAlbumVector(std.io* vector, uint _Capacity)
	{
		int* fields = (int*)vector;
		fields[1] = 0;
		fields[2] = 0;
		fields[3] = 0;
		if (_Capacity == 0u)
		{
			return false;
		}
		if (536870911u < _Capacity)
		{
			dja();
		}
		r_AlbumInfo* buffer = djc((std.iv*)vector, _Capacity);
		fields[1] = (int)buffer;
		fields[2] = (int)buffer;
		fields[3] = (int)_Capacity * 8 + (int)buffer;
		return true;
	}

	/// <summary>
	/// Runs did on every 8-byte album from first to last, frees the buffer, then zeroes the
	/// pointers, so a later Buy or Tidy starts from an empty vector.
	/// </summary>
	internal static unsafe void TidyAlbumVector(std.io* vector)
	{
		int* fields = (int*)vector;
		uint first = (uint)fields[1];
		if (first != 0u)
		{
			r_AlbumInfo* last = (r_AlbumInfo*)fields[2];
			for (r_AlbumInfo* album = (r_AlbumInfo*)first; album != last; album = (r_AlbumInfo*)((byte*)album + 8))
			{
				did(album);
			}
			delete((void*)fields[1]);
		}
		fields[1] = 0;
		fields[2] = 0;
		fields[3] = 0;
	}

	/// <summary>
	/// Works like BuyTagVector with 60-byte images and a limit handled by djf; for example, 5
	/// images give end = first + 300.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool BuyImageVector(std.gr* vector, uint _Capacity)
	{
		int* fields = (int*)vector;
		fields[1] = 0;
		fields[2] = 0;
		fields[3] = 0;
		if (_Capacity == 0u)
		{
			return false;
		}
		if (71582788u < _Capacity)
		{
			djf();
		}
		r_ImageInfo* buffer = djh((std.hz*)vector, _Capacity);
		fields[1] = (int)buffer;
		fields[2] = (int)buffer;
		fields[3] = (int)_Capacity * 60 + (int)buffer;
		return true;
	}

	/// <summary>
	/// Follows the same steps as TidyAlbumVector, running dem on each 60-byte image.
	/// </summary>
	internal static unsafe void TidyImageVector(std.gr* vector)
	{
		int* fields = (int*)vector;
		uint first = (uint)fields[1];
		if (first != 0u)
		{
			r_ImageInfo* last = (r_ImageInfo*)fields[2];
			for (r_ImageInfo* image = (r_ImageInfo*)first; image != last; image = (r_ImageInfo*)((byte*)image + 60))
			{
				dem(image);
			}
			delete((void*)fields[1]);
		}
		fields[1] = 0;
		fields[2] = 0;
		fields[3] = 0;
	}

	/// <summary>
	/// Destroys elements without freeing their storage; the vector argument is not read, and an
	/// empty range does nothing.
	/// </summary>
	internal static unsafe void DestroyAlbumRange(std.io* vector, r_AlbumInfo* _First, r_AlbumInfo* _Last)
	{
		for (r_AlbumInfo* album = _First; album != _Last; album = (r_AlbumInfo*)((byte*)album + 8))
		{
			did(album);
		}
	}

	internal static unsafe void DeallocateAlbum(std.iv* allocator, r_AlbumInfo* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe void DestroyImageRange(std.gr* vector, r_ImageInfo* _First, r_ImageInfo* _Last)
	{
		for (r_ImageInfo* image = _First; image != _Last; image = (r_ImageInfo*)((byte*)image + 60))
		{
			dem(image);
		}
	}

	internal static unsafe void DeallocateImage(std.hz* allocator, r_ImageInfo* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Assigns both 4-byte string fields of _Val to every album in the range; an empty range does
	/// nothing.
	/// </summary>
	internal static unsafe void FillAlbums(r_AlbumInfo* _First, r_AlbumInfo* _Last, r_AlbumInfo* _Val)
	{
		ATL.an* valueSecond = (ATL.an*)((byte*)_Val + 4);
		for (r_AlbumInfo* album = _First; album != _Last; album = (r_AlbumInfo*)((byte*)album + 8))
		{
			csn((ATL.an*)album, (ATL.an*)_Val);
			csn((ATL.an*)((byte*)album + 4), valueSecond);
		}
	}

	/// <summary>
	/// A while loop handles the empty range, returning _Dest unchanged. Each album's two string
	/// fields are assigned back to front, from the end of the range toward _First.
	/// </summary>
	internal static unsafe r_AlbumInfo* CopyAlbumsBackward(r_AlbumInfo* _First, r_AlbumInfo* _Last, r_AlbumInfo* _Dest)
	{
		r_AlbumInfo* destination = _Dest;
		r_AlbumInfo* source = _Last;
		while (source != _First)
		{
			source = (r_AlbumInfo*)((byte*)source - 8);
			destination = (r_AlbumInfo*)((byte*)destination - 8);
			csn((ATL.an*)destination, (ATL.an*)source);
			csn((ATL.an*)((byte*)destination + 4), (ATL.an*)((byte*)source + 4));
		}
		return destination;
	}

	/// <summary>
	/// Performs the same backward copy over 60-byte images, with djx assigning each one.
	/// </summary>
	internal static unsafe r_ImageInfo* CopyImagesBackward(r_ImageInfo* _First, r_ImageInfo* _Last, r_ImageInfo* _Dest)
	{
		r_ImageInfo* destination = _Dest;
		r_ImageInfo* source = _Last;
		while (source != _First)
		{
			source = (r_ImageInfo*)((byte*)source - 60);
			destination = (r_ImageInfo*)((byte*)destination - 60);
			djx(destination, source);
		}
		return destination;
	}

	internal static unsafe void ConstructAlbum(std.iv* allocator, r_AlbumInfo* _Ptr, r_AlbumInfo* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				dic(_Ptr, _Val);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	internal static unsafe void ConstructImage(std.hz* allocator, r_ImageInfo* _Ptr, r_ImageInfo* _Val)
	{
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				dej(_Ptr, _Val);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)_Ptr, (void*)_Ptr);
			}
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ItIteratorNotEqual(std.it* left, std.it* _Right)
	{
		return *(int*)left != *(int*)_Right;
	}

	/// <summary>
	/// Compares two null-terminated UTF-16 strings ordinally and returns -1, 0 or 1. offset is the
	/// distance between the two starts, so the single moving pointer current reaches both strings.
	/// Code units are read as signed 16-bit values, so any unit of 0x8000 or above sorts below
	/// ordinary letters. Example: "ab" against "ac" matches 'a', then 'b' &lt; 'c' exits the loop
	/// with -1; "ab" against "a" finds 'b' &gt; 0 and returns 1.
	/// </summary>
	internal static unsafe int CompareStrings(char* pszA, char* pszB)
	{
		nint offset = (nint)pszA - (nint)pszB;
		char* current = pszB;
		short left = *(short*)pszA;
		short right = *(short*)pszB;
		while (left >= right)
		{
			if (left > right)
			{
				return 1;
			}
			if (left == 0)
			{
				return 0;
			}
			current++;
			left = *(short*)(offset + (nint)current);
			right = *(short*)current;
		}
		return -1;
	}

	/// <summary>
	/// A null psz2 is reported to cqr with a fixed code before the comparison; any nonzero
	/// CompareStrings result means not equal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StringNotEqual(ATL.ak* str1, char* psz2)
	{
		if (psz2 == null)
		{
			cqr(-2147467259);
		}
		return CompareStrings((char*)*(int*)str1, psz2) != 0;
	}

	/// <summary>
	/// Returns _Right only when it is strictly greater, so equal values and any comparison
	/// involving NaN give _Left.
	/// </summary>
	internal static unsafe float* MaxFloat(float* _Left, float* _Right)
	{
		return *_Left < *_Right ? _Right : _Left;
	}

	/// <summary>
	/// Two pointers to the same byte are left untouched.
	/// </summary>
	internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
	{
		if (_Left != _Right)
		{
			sbyte temp = *_Left;
			*_Left = *_Right;
			*_Right = temp;
		}
	}

	internal static float ceil(float _X)
	{
		return (float)ceil((double)_X);
	}

	internal static unsafe void DestroyStringObject(k_StringObject* stringObject)
	{
		dkp((k_StringObject*)((byte*)stringObject + 16));
	}

	/// <summary>
	/// Adds component-wise into result. Each component is read just before it is written, so result
	/// may alias either input. Example: (3,4) plus (10,20) gives (13,24).
	/// </summary>
	internal static unsafe r_Size* AddSize(r_Size* size, r_Size* result, r_Size* ar_Size)
	{
		int* sizeFields = (int*)size;
		int* otherFields = (int*)ar_Size;
		int* resultFields = (int*)result;
		resultFields[0] = otherFields[0] + sizeFields[0];
		resultFields[1] = otherFields[1] + sizeFields[1];
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SizeNotEqual(r_Size* size, r_Size* ar_Ref)
	{
		int* sizeFields = (int*)size;
		int* otherFields = (int*)ar_Ref;
		return !(sizeFields[0] == otherFields[0] && sizeFields[1] == otherFields[1]);
	}

	internal static unsafe r_Size* PointToSize(r_Point* point, r_Size* result)
	{
		((int*)result)[0] = ((int*)point)[0];
		((int*)result)[1] = ((int*)point)[1];
		return result;
	}

	/// <summary>
	/// Subtracts component-wise; for example, point (10,20) minus size (3,5) gives (7,15).
	/// </summary>
	internal static unsafe r_Point* SubtractSize(r_Point* point, r_Point* result, r_Size* ar_Size)
	{
		((int*)result)[0] = ((int*)point)[0] - ((int*)ar_Size)[0];
		((int*)result)[1] = ((int*)point)[1] - ((int*)ar_Size)[1];
		return result;
	}

	internal static unsafe r_Point* RectTopLeft(r_Rect* rect, r_Point* result)
	{
		((int*)result)[0] = ((int*)rect)[0];
		((int*)result)[1] = ((int*)rect)[1];
		return result;
	}

	/// <summary>
	/// Moves all four edges in place while keeping width and height: (0,0,10,10) offset by (5,-2)
	/// becomes (5,-2,15,8).
	/// </summary>
	internal static unsafe r_Rect* OffsetRect(r_Rect* rect, r_Size* ar_Size)
	{
		int* rectFields = (int*)rect;
		int* sizeFields = (int*)ar_Size;
		rectFields[0] += sizeFields[0];
		rectFields[1] += sizeFields[1];
		rectFields[2] += sizeFields[0];
		rectFields[3] += sizeFields[1];
		return rect;
	}

	/// <summary>
	/// Left and top edges are inclusive and right and bottom edges exclusive: in (0,0,10,10), point
	/// (0,0) is inside and (10,5) is not. An empty or inverted rect contains no point.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool RectContains(r_Rect* rect, r_Point* ar_Point)
	{
		int* rectFields = (int*)rect;
		int* pointFields = (int*)ar_Point;
		int x = pointFields[0];
		int left = rectFields[0];
		if (x >= left && x < rectFields[2])
		{
			int y = pointFields[1];
			int top = rectFields[1];
			if (y >= top && y < rectFields[3])
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Clamps each edge into the limits rect, x values between limits 0 and 2 and y values between
	/// limits 1 and 3. Example: (-5,10,50,300) within (0,0,100,200) becomes (0,10,50,200).
	/// </summary>
	internal static unsafe r_Rect* ClampRect(r_Rect* rect, r_Rect* ar_Limits)
	{
		int* rectFields = (int*)rect;
		int* limits = (int*)ar_Limits;
		rectFields[0] = Math.Min(limits[2], Math.Max(rectFields[0], limits[0]));
		rectFields[1] = Math.Min(limits[3], Math.Max(rectFields[1], limits[1]));
		rectFields[2] = Math.Min(limits[2], Math.Max(rectFields[2], limits[0]));
		rectFields[3] = Math.Min(limits[3], Math.Max(rectFields[3], limits[1]));
		return rect;
	}

	internal static unsafe r_Point* SizeToPoint(r_Size* size, r_Point* result)
	{
		((int*)result)[0] = ((int*)size)[0];
		((int*)result)[1] = ((int*)size)[1];
		return result;
	}

	/// <summary>
	/// Every NullPainter operation below is empty and every query returns null or false, so calls
	/// through this painter draw nothing and hand out no canvas or mesh.
	/// </summary>
	internal static unsafe ICanvas* NullPainterGetCanvas(k_NullPainter* painter)
	{
		return null;
	}

	internal static unsafe void NullPainterSetFirstRect(k_NullPainter* painter, r_Rect* ar_Value)
	{
	}

	internal static unsafe void NullPainterSetSecondRect(k_NullPainter* painter, r_Rect* ar_Value)
	{
	}

	internal static unsafe void NullPainterBegin(k_NullPainter* painter)
	{
	}

	internal static unsafe void NullPainterEnd(k_NullPainter* painter)
	{
	}

	internal static unsafe void NullPainterSetOutput(k_NullPainter* painter, r_Rect* ar_OutputRect, r_Rect* ar_ClipRect)
	{
	}

	internal static unsafe void NullPainterSetFlag(k_NullPainter* painter, [MarshalAs(UnmanagedType.U1)] bool ab_Value)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool NullPainterGetFlag(k_NullPainter* painter)
	{
		return false;
	}

	internal static unsafe void NullPainterDrawTexture(k_NullPainter* painter, r_Point* ar_Destination, r_Rect* ar_SourceRect, al* ar_Texture, D3DXCOLOR* ar_TintColor)
	{
	}

	internal static unsafe void NullPainterStretchTexture(k_NullPainter* painter, r_Rect* ar_DestinationRect, r_Rect* ar_SourceRect, al* ar_Texture, D3DXCOLOR* ar_TintColor)
	{
	}

	internal static unsafe void NullPainterStretchTexture(k_NullPainter* painter, r_Rect* ar_DestinationRect, r_Rect* ar_SourceRect, al* ar_Texture, float af_BlendFactor, [MarshalAs(UnmanagedType.U1)] bool ab_EnableBlending, D3DXCOLOR* ar_TintColor)
	{
	}

	internal static unsafe void NullPainterDrawQuad(k_NullPainter* painter, D3DXVECTOR3* ar_DestinationPoints_, r_Rect* ar_SourceRect, al* ak_Texture, float af_BlendFactor, [MarshalAs(UnmanagedType.U1)] bool ab_EnableBlending, D3DXCOLOR* ar_TintColor)
	{
	}

	internal static unsafe void NullPainterCrossFade(k_NullPainter* painter, r_Rect* ar_DestinationRect, r_Rect* ar_BackSourceRect, al* ar_BackTexture, r_Rect* ar_FrontSourceRect, al* ar_FrontTexture, float af_CrossFade, float af_BlendFactor, [MarshalAs(UnmanagedType.U1)] bool ab_EnableBlending, D3DXCOLOR* ar_TintColor)
	{
	}

	internal static unsafe void NullPainterDrawMaterial(k_NullPainter* painter, r_Rect* ar_DestinationRect, r_Rect* ar_DiffuseSourceRect, r_Rect* ar_SpecularSourceRect, lp* ar_Material, [MarshalAs(UnmanagedType.U1)] bool ab_UseStretchRect)
	{
	}

	internal static unsafe void NullPainterDrawRects(k_NullPainter* painter, r_PainterRect* ar_Rects_, int ai_RectCount, al* ak_DiffuseTexture, al* ak_SpecularTexture, float af_BlendFactor, [MarshalAs(UnmanagedType.U1)] bool ab_EnableBlending, D3DXCOLOR* ar_TintColor)
	{
	}

	internal static unsafe void NullPainterDrawLine(k_NullPainter* painter, r_Point* ar_From, r_Point* ar_To, IPen* ar_Pen)
	{
	}

	internal static unsafe void NullPainterDrawRect(k_NullPainter* painter, r_Rect* ar_Rect, IPen* ar_Pen)
	{
	}

	internal static unsafe void NullPainterDrawPolyline(k_NullPainter* painter, std.gd* ak_Points, IPen* ar_Pen)
	{
	}

	internal static unsafe IMeshBuffer* NullPainterCreateMesh(k_NullPainter* painter, std.gd* ak_Points, D3DXCOLOR* ar_Color)
	{
		return null;
	}

	internal static unsafe void NullPainterDrawMesh(k_NullPainter* painter, IMeshBuffer* ar_MeshBuffer_, [MarshalAs(UnmanagedType.U1)] bool ab_EnableBlending)
	{
	}

	internal static unsafe void NullPainterFillRect(k_NullPainter* painter, r_Rect* ar_Rect, D3DXCOLOR* ar_Color, [MarshalAs(UnmanagedType.U1)] bool ab_EnableBlending)
	{
	}

	internal static unsafe void NullPainterFillGradient(k_NullPainter* painter, r_Rect* ar_Rect, r_Point* ar_FromPt, r_Point* ar_ToPt, D3DXCOLOR* ar_FromColor, D3DXCOLOR* ar_ToColor, [MarshalAs(UnmanagedType.U1)] bool ab_EnableBlending)
	{
	}

	internal static unsafe void NullPainterFillGradientRect(k_NullPainter* painter, r_Rect* ar_Rect, r_Point* ar_FromPt, r_Point* ar_ToPt, D3DXCOLOR* ar_FromColor, D3DXCOLOR* ar_ToColor, [MarshalAs(UnmanagedType.U1)] bool ab_EnableBlending)
	{
	}

	internal static unsafe void NullPainterClear(k_NullPainter* painter, D3DXCOLOR* ar_Color)
	{
	}

	internal static unsafe void NullPainterFlush(k_NullPainter* painter)
	{
	}

	/// <summary>
	/// Each FrameHasFlag method tests one bit of the int at byte 12. A value of 0x210 there makes
	/// FrameHasFlag10 and FrameHasFlag200 true and FrameHasFlag8000 false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FrameHasFlag10(IFrame* frame)
	{
		return (*(int*)((byte*)frame + 12) & 0x10) == 0x10;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FrameHasFlag200(IFrame* frame)
	{
		return (*(int*)((byte*)frame + 12) & 0x200) == 0x200;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FrameHasFlag8000(IFrame* frame)
	{
		return (*(int*)((byte*)frame + 12) & 0x8000) == 0x8000;
	}

	/// <summary>
	/// Counts the links of the parent chain stored at byte 20 of each frame. A root frame gives 0,
	/// and a frame with a parent and a grandparent gives 2.
	/// </summary>
	internal static unsafe int FrameDepth(IFrame* frame)
	{
		int depth = 0;
		for (IFrame* parent = (IFrame*)*(int*)((byte*)frame + 20); parent != null; parent = (IFrame*)*(int*)((byte*)parent + 20))
		{
			depth++;
		}
		return depth;
	}

	internal static unsafe void ObserverFrameAdded(IFrameCollectionObserver* observer, IFrame* ar_Frame_)
	{
	}

	internal static unsafe void ObserverFrameRemoved(IFrameCollectionObserver* observer, IFrame* ar_Frame_)
	{
	}

	/// <summary>
	/// Returns the address of the item container at byte 8, not a copy.
	/// </summary>
	internal static unsafe std.aq* FrameCollectionItems(k_FrameCollection* collection)
	{
		return (std.aq*)((byte*)collection + 8);
	}

	/// <summary>
	/// The collection counts as locked while the signed byte at offset 24 is above zero;
	/// FrameCollectionLock adds one to it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool FrameCollectionIsLocked(k_FrameCollection* collection)
	{
		return *(sbyte*)((byte*)collection + 24) > 0;
	}

	internal static unsafe void FrameCollectionLock(k_FrameCollection* collection)
	{
		sbyte* lockCount = (sbyte*)((byte*)collection + 24);
		*lockCount = (sbyte)(*lockCount + 1);
	}

	/// <summary>
	/// Frees the element buffer without destroying its elements and zeroes the three pointers. The
	/// vector itself is deleted only when bit 0 of flags is set, and the pointer is returned in
	/// both cases.
	/// </summary>
	internal static unsafe void* DestroyEh(std.eh* vector, uint flags)
	{
		int* fields = (int*)vector;
		uint buffer = (uint)fields[1];
		if (buffer != 0u)
		{
			delete((void*)buffer);
		}
		fields[1] = 0;
		fields[2] = 0;
		fields[3] = 0;
		if ((flags & 1u) != 0u)
		{
			delete((void*)vector);
		}
		return (void*)vector;
	}

	/// <summary>
	/// The keyboard getters read fixed offsets: the window pointer at 16, the notification at 20,
	/// the key at 24, the character at 28, the flags at 32 and the scan code at 48.
	/// </summary>
	internal static unsafe IOutputWindow* KeyboardEventGetWindow(k_KeyboardEvent* keyboardEvent)
	{
		return (IOutputWindow*)*(int*)((byte*)keyboardEvent + 16);
	}

	internal static unsafe r_KeyboardNotification.Enumeration KeyboardEventGetNotification(k_KeyboardEvent* keyboardEvent)
	{
		return (r_KeyboardNotification.Enumeration)(*(int*)((byte*)keyboardEvent + 20));
	}

	internal static unsafe uint KeyboardEventGetKey(k_KeyboardEvent* keyboardEvent)
	{
		return (uint)*(int*)((byte*)keyboardEvent + 24);
	}

	internal static unsafe ushort KeyboardEventGetCharacter(k_KeyboardEvent* keyboardEvent)
	{
		return *(ushort*)((byte*)keyboardEvent + 28);
	}

	internal static unsafe uint KeyboardEventGetFlags(k_KeyboardEvent* keyboardEvent)
	{
		return (uint)*(int*)((byte*)keyboardEvent + 32);
	}

	internal static unsafe ushort KeyboardEventGetScanCode(k_KeyboardEvent* keyboardEvent)
	{
		return *(ushort*)((byte*)keyboardEvent + 48);
	}

	/// <summary>
	/// Runs dnm on the part of the event at byte 56.
	/// </summary>
	internal static unsafe void DestroyKeyboardEvent(k_KeyboardEvent* keyboardEvent)
	{
		dnm((k_KeyboardEvent*)((byte*)keyboardEvent + 56));
	}

	internal static unsafe IOutputWindow* MouseEventGetWindow(k_MouseEvent* mouseEvent)
	{
		return (IOutputWindow*)*(int*)((byte*)mouseEvent + 16);
	}

	internal static unsafe r_MouseNotification.Enumeration MouseEventGetNotification(k_MouseEvent* mouseEvent)
	{
		return (r_MouseNotification.Enumeration)(*(int*)((byte*)mouseEvent + 20));
	}

	internal static unsafe r_MouseButton.Enumeration MouseEventGetButton(k_MouseEvent* mouseEvent)
	{
		return (r_MouseButton.Enumeration)(*(int*)((byte*)mouseEvent + 24));
	}

	/// <summary>
	/// Returns the position at byte 28 relative to the origin at byte 36; for example, position
	/// (120,80) with origin (100,50) gives (20,30).
	/// </summary>
	internal static unsafe r_Point* MouseEventGetPosition(k_MouseEvent* mouseEvent, r_Point* result)
	{
		int* position = (int*)((byte*)mouseEvent + 28);
		int* origin = (int*)((byte*)mouseEvent + 36);
		((int*)result)[0] = position[0] - origin[0];
		((int*)result)[1] = position[1] - origin[1];
		return result;
	}
}
