/*
 * Records microphone audio through Unity and converts it to and from AMR with native functions
 * from the amrcodec library. StartRec starts a non-looping 60-second recording on the default
 * device (null device name). StopRec stops it and reads back the samples for the elapsed
 * wall-clock time. It then writes the six header bytes and one encoded frame per 160 samples into
 * the caller's buffer. Decode walks a buffer of frames, sizing each one from its first byte, and
 * writes 160 PCM samples per frame. Each call opens its own native encoder or decoder state and
 * releases it at the end.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class AMRRecord
{
    /// <summary>
    /// Codec modes are passed to the native encoder as their integer values; StopRec only ever uses
    /// MR122.
    /// </summary>
    private enum Mode
    {
        MR475 = 0,/* 4.75 kbps */
        MR515 = 1,/* 5.15 kbps */
        MR59 = 2, /* 5.90 kbps */
        MR67 = 3, /* 6.70 kbps */
        MR74 = 4, /* 7.40 kbps */
        MR795 = 5, /* 7.95 kbps */
        MR102 = 6, /* 10.2 kbps */
        MR122 = 7, /* 12.2 kbps */
        MRDTX = 8, /* DTX       */
        N_MODES = 9  /* Not Used  */
    };

	//Decode
	#region
	[DllImport("amrcodec")]
	private static extern IntPtr Decoder_Interface_init();

	[DllImport("amrcodec")]
	private static extern void Decoder_Interface_exit(IntPtr state);

	[DllImport("amrcodec")]
	private static extern void Decoder_Interface_Decode(IntPtr state, byte[] inbuffer, short[] outbuffer, int bfi);

	/// <summary>
	/// The *_unity methods are private one-line pass-throughs to the native imports, with the same
	/// arguments and results.
	/// </summary>
	IntPtr Decoder_Interface_init_unity()
	{    
		return Decoder_Interface_init();   
	}
	 
	void Decoder_Interface_exit_unity(IntPtr state)
	{    
		Decoder_Interface_exit(state);
	}
	 
	void Decoder_Interface_Decode_unity(IntPtr state, byte[] inbuffer, short[] outbuffer, int bfi)
	{    
		Decoder_Interface_Decode(state, inbuffer, outbuffer, bfi);   
	} 

	#endregion

	//Encode
	#region
	[DllImport("amrcodec")]
	private static extern IntPtr Encoder_Interface_init(int dtx);

	[DllImport("amrcodec")]
	private static extern void Encoder_Interface_exit(IntPtr state);

	[DllImport("amrcodec")]
	private static extern int Encoder_Interface_Encode(IntPtr state, Mode mode, short[] speech, byte[] outbuffer, int forceSpeech);

	IntPtr Encoder_Interface_init_unity(int dtx)
	{
		return Encoder_Interface_init(dtx);
	}

	void Encoder_Interface_exit_unity(IntPtr state)
	{
		Encoder_Interface_exit(state);
	}

	int Encoder_Interface_Encode_unity(IntPtr state, Mode mode, short[] speech, byte[] outbuffer, int forceSpeech)
	{
		return Encoder_Interface_Encode(state, mode, speech, outbuffer, forceSpeech);
	}

	#endregion

	/// <summary>
	/// Starts from 8000 Hz and clamps it into the range the default microphone reports; Unity
	/// reports a maxFreq of 0 when any frequency is supported, and the upper clamp is then skipped.
	/// </summary>
	public AMRRecord()
	{
		m_iRecFrequency = 8000;
		int minFreq,maxFreq;
		Microphone.GetDeviceCaps(null,out minFreq, out maxFreq);
		
		if (m_iRecFrequency > maxFreq && maxFreq != 0)
			m_iRecFrequency = maxFreq;
		
		if (m_iRecFrequency < minFreq)
			m_iRecFrequency = minFreq;
		
		m_bStartVoiceRec = false;	
	}

    /// <summary>  
    /// AMR格式文件头与各模式帧大小
    /// </summary>  
    static byte[] header = { 0x23, 0x21, 0x41, 0x4D, 0x52, 0x0A };
    /// <summary>
    /// Indexed by the 4-bit field in bits 3 to 6 of a frame's first byte; Decode copies size + 1
    /// bytes for each frame.
    /// </summary>
    static int[] sizes = new int[] { 12, 13, 15, 17, 19, 20, 26, 31, 5, 6, 5, 5, 0, 0, 0, 0 };

    private int m_iHeaderLength = 6;



    private AudioClip m_acRecClip;
    private bool m_bStartVoiceRec;
    private DateTime m_tRecStartTime;
    private float[] data;
    public int m_iRecFrequency;

    /// <summary>  
    /// 开始录音  
    /// </summary>  
    public void StartRec(int freq = 8000)
    {
        // Replaces the frequency the constructor clamped; the clip is recorded at this rate.
        m_iRecFrequency = freq;
        m_bStartVoiceRec = true;
        m_tRecStartTime = DateTime.Now;
        m_acRecClip = Microphone.Start(null, false, 60, m_iRecFrequency);//开始录音(麦克风，是否循环，录音时间，音频数据的取样频率)  
    }



    /// <summary> 
    /// 停止录音并压缩保存为AMR帧数组
    /// </summary> 
    /// <param name="amrbuffer">AMR帧数组</param> 
    /// <param name="length">AMR数组长度</param>
    /// <param name="seconds">录音长度</param>
    public void StopRec(Byte[] amrbuffer, out int length, out double seconds)
    {
        length = 0;
        seconds = 0;

        // If StartRec was not called since the last stop, nothing happens and length and seconds
        // stay 0.
        if (m_bStartVoiceRec == true)
        {
            TimeSpan ts = DateTime.Now - m_tRecStartTime;
            Microphone.End(null);//暂停录音  
            // The sample count comes from wall-clock time, not the microphone position: 8000 Hz ×
            // 2.5 s × 1 channel gives 20000 samples.
            long len2 = (long)((float)m_acRecClip.frequency * ts.TotalSeconds * (float)m_acRecClip.channels);
            seconds = ts.TotalSeconds;
            data = new float[len2];
            short[] sbuf = new short[160];
            Byte[] obuf = new byte[160];
                     
            m_acRecClip.GetData(data, 0);// 返回样本数据到一个浮点数据数组，并首先填充数组，更新samples到已读取次数  

            // One frame per 160 samples, plus one more. With 20000 samples this gives 126 frames,
            // and frame 126 (samples 20000–20159) is all zero padding.
            long frames = len2 / 160 + 1;

            // The state must be released with Encoder_Interface_exit_unity after the last frame.
            IntPtr m_State = Encoder_Interface_init_unity(0);
            //写入头信息
            for (int i = 0; i < m_iHeaderLength; i++)
            {
                amrbuffer[i] = header[i];
            }
            // length is also the write position in amrbuffer, so the caller must size amrbuffer
            // for the header plus every encoded frame.
            length += m_iHeaderLength;

            for (int i = 0; i < frames; ++i)
            {
                //浮点样本按32767缩放为16位长的Short数组，不足一帧的部分补0.
                for (int j = 0; j < 160; ++j)
                {
                    if (i * 160 + j < len2)
                    {
                        // Unity samples lie between -1 and 1, so scaling by 32767 maps them onto
                        // the 16-bit range.
                        sbuf[j] = (short)(data[i * 160 + j] * 32767.0f);
                    }
                    else
                    {
                        sbuf[j] = 0;
                    }
                }

                // n is the number of bytes the encoder wrote into obuf for this frame; they are
                // appended at the current length.
                int n = Encoder_Interface_Encode_unity(m_State, Mode.MR122, sbuf, obuf, 0);//把16位长的PCM数组sbuf编码为AMR所支持类型数组obuf
                for (int k = 0; k < n; ++k)
                {                    
                    amrbuffer[length + k] = obuf[k];
                } 
                length += n;
            }

            Encoder_Interface_exit_unity(m_State);
            m_bStartVoiceRec = false;
        }
    }

    public void Decode(Byte[] amrbuffer, int length, short[] outbuffer, out long outlength)
    {        
        IntPtr state = Decoder_Interface_init_unity();
        int fifth = 0;
        int size = 0;
        int BytePos = 0;
        outlength = 0;

        
        //loop through file to unpack all frames sequentially   
        for (BytePos = 0; BytePos < length; BytePos++)
        {
            // A first byte whose bits 3 to 6 hold 7 gives sizes[7] = 31, so 32 bytes are copied
            // and decoded.
            fifth = (amrbuffer[BytePos] >> 3) & 15;
            size = sizes[fifth];

            short[] obuf = new short[160];
            byte[] inbuf = new byte[size + 1];       

            for (int i = 0; i < size+1; ++i)
            {
                // The source must hold size + 1 bytes from BytePos; length only bounds where a
                // frame may start.
                inbuf[i] = amrbuffer[BytePos + i];
            }
            
            Decoder_Interface_Decode_unity(state, inbuf, obuf, 0);//从编码帧数据inbuf解码数据obuf inbuffer包括帧头，编码帧长度和控制命令。

            for (int i = 0; i < 160; ++i)
            {
                // outbuffer must hold 160 samples per decoded frame; outlength is both the write
                // offset and the final sample count.
                outbuffer[outlength + i] = obuf[i];
            }

            outlength += 160;

            // Together with the loop's BytePos++, this advances size + 1 bytes to the next frame's
            // first byte.
            BytePos += size;
        }       
        Decoder_Interface_exit_unity(state);
    }    
}
