namespace RDeQL8gCLwUdlesLDL
{
    internal sealed partial class FGsffo3XhUK7bJiPEk
    {
        /// <summary>
        /// Класс в котором хранится описание части данных фоновых команд
        /// </summary>
        internal sealed partial class I4RJ6B4CZyY9PUCIQBS
        {
            /// <summary>
            /// Функция переноса данных фоновой команды из бинарной структуры в <c>XML</c>
            /// </summary>
            /// <returns><c>XML</c> документ с данными фоновой команды</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public qwo4LJ4ehLjsFPvojyG CXg2hEyUJt()
            {
                qwo4LJ4ehLjsFPvojyG          document     =new qwo4LJ4ehLjsFPvojyG();
                // All fields below go into this one section, which is added to the document root
                // at the end.
                ogND5n4dUeuB4yHKqPC section            =new ogND5n4dUeuB4yHKqPC(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(27872));

                string                keyHex     ="";
                int i;
                for (i = 0; i < mAhS3JP1Ar.A7vMFnjwj1().Length; i++)
                {
                    // Each byte uses the same format code as the script bytes below, so both
                    // fields are read back the same way.
                    keyHex += mAhS3JP1Ar.A7vMFnjwj1()[i].ToString(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(17516));
                }
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(24702),keyHex,"");


                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(25870),mE1CaPrd69.ToString(),"");

                // Year, month and day are joined with no separator. Reading the value back depends
                // on the widths these format codes produce, and month and day share one code.
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(25912),rSHC5ZR7O7.Year.ToString(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(17524))+rSHC5ZR7O7.Month.ToString(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(17532))+rSHC5ZR7O7.Day.ToString(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(17532)),"");


                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(26924),tGXCbH32dN.ToString(),"");

                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(25714),tYpCXtqHr4.ToString(),"");
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(25752),llxC4AwV48.ToString(),"");
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(25790),wjFCKZJGlU.ToString(),"");
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(25832),bOBCeTH6wS.ToString(),"");
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(26974),eWqCTHWnvY.ToString(),"");
                // The cast makes the call go through object, so the ToString override is used
                // rather than any ToString hidden with new on the field's type.
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(27028),((System.Object)SwvCUr2ebU).ToString(),"");

                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(27078),KLHCJZRxCW.ToString(),"");
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(26710),cLKCr2HxrM.ToString(),"");
                // Each call stores a fresh value from KpvZ00zWWWM0RUas1L in dSNCi3y1T7 before it
                // is written out. Exporting therefore changes the object, and two exports of the
                // same command will not match in this field.
                dSNCi3y1T7 = new KpvZ00zWWWM0RUas1L().A7vMFnjwj1();

                
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(27908),System.Convert.ToBase64String(dSNCi3y1T7),"");
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(26772),AvRCy6a5v1.ToString(),"");
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(26844),z6jCQrOIKl.ToString(),"");

                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(26400),di7CD5ytQs.ToString(),"");
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(26448),tSZCf1QK8Q.ToString(),"");

                // The script is written through a stream writer into memory, and its bytes are
                // then stored as one formatted string.
                System.IO.MemoryStream stream       =new System.IO.MemoryStream();
                System.IO.StreamWriter writer       =new System.IO.StreamWriter(stream);

                zvxChxXD3f.AfwDR9JeQY(writer);
                byte[] scriptBytes      =stream.ToArray();

                string                scriptHex      ="";
                int j;
                for (j = 0; j < scriptBytes.Length; j++)
                {
                    scriptHex += scriptBytes[j].ToString(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(17516));
                }
                writer.Close();
                stream.Close();
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(27956), scriptHex, "");
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(27828), VajCEGwZxd, "");

                string fields = "";

                System.Collections.IDictionaryEnumerator enumerator = fvgCW6QelQ.GetEnumerator();   
                
                while (enumerator.MoveNext())
                {
                    // Key and value get the same two replacements, and the string used as the
                    // terminator is itself replaced inside them, so the joined list can be split
                    // again. The order matters because the output of the second replacement is not
                    // passed through the first. An empty dictionary gives an empty field.
                    fields = fields + enumerator.Key.ToString().Replace(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(3966),YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(24866)).Replace(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(320),YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(24882)) + YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(320) + enumerator.Value.ToString().Replace(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(3966),YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(24866)).Replace(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(320),YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(24882))+YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(320);
                }
                // This replacement runs over the whole joined string, so it also affects the
                // separators added in the loop, not just keys and values.
                fields = fields.Replace(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(24898),YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(24904));
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(24910),fields,"");

                document.r3mIoE6JKV().DTwfVOifSC(section);
                return document;
            }

            /// <summary>
            /// Функция переноса данных фоновой команды из бинарной структуры в <c>XML</c> и создания потока данных в формате <c>XML</c> на основе фоновой команды.
            /// </summary>
            /// <returns>Массив байт</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] VRa2EYRhhF()
            {
                // The flag pair (false,false) gives the full document. KTl2aMnPwM uses
                // (true,false) and A6o25EElIA uses (false,true) to hide fields as their summaries
                // describe.
                qwo4LJ4ehLjsFPvojyG document      =this.ksQ2bAF7eE(false,false);

                System.IO.MemoryStream stream       =new System.IO.MemoryStream();
                System.IO.StreamWriter writer       =new System.IO.StreamWriter(stream);

                document.AfwDR9JeQY(writer);
                FGsffo3XhUK7bJiPEk packer  =new  FGsffo3XhUK7bJiPEk();
                byte[] result =packer.Yqclk8wN8X(stream  ,true);

                return result;
            }
            /// <summary>
            /// Функция переноса данных фоновой команды из бинарной структуры в XML и создания потока данных в формате XML на основе фоновой команды с сокрытыми полями.
            /// </summary>
            /// <returns>Массив байт</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] KTl2aMnPwM()
            {
                qwo4LJ4ehLjsFPvojyG document      =this.ksQ2bAF7eE(true,false);

                System.IO.MemoryStream stream       =new System.IO.MemoryStream();
                System.IO.StreamWriter writer       =new System.IO.StreamWriter(stream);

                document.AfwDR9JeQY(writer);
                FGsffo3XhUK7bJiPEk packer  =new  FGsffo3XhUK7bJiPEk();
                byte[] result =packer.Yqclk8wN8X(stream  ,true);

                return result;
            }

            /// <summary>
            /// Создает массив байт на основе фоновой команды с сокрытыми полями мастера и его клиентов.
            /// </summary>
            /// <returns>Массив байт</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] A6o25EElIA()
            {
                qwo4LJ4ehLjsFPvojyG document      =this.ksQ2bAF7eE(false,true);

                System.IO.MemoryStream stream       =new System.IO.MemoryStream();
                System.IO.StreamWriter writer       =new System.IO.StreamWriter(stream);

                document.AfwDR9JeQY(writer);
                FGsffo3XhUK7bJiPEk packer  =new  FGsffo3XhUK7bJiPEk();
                byte[] result =packer.Yqclk8wN8X(stream  ,true);

                return result;
            }

            /// <summary>
            /// Создает массив байт на основе фоновой команды в первоначальном виде
            /// </summary>
            /// <returns>Массив байт</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] NIC2TdHCUc()
            {
                // This uses CXg2hEyUJt, not ksQ2bAF7eE, so the document keeps the layout built
                // there.
                qwo4LJ4ehLjsFPvojyG document      =this.CXg2hEyUJt();

                System.IO.MemoryStream stream       =new System.IO.MemoryStream();
                System.IO.StreamWriter writer       =new System.IO.StreamWriter(stream);

                document.AfwDR9JeQY(writer);
                FGsffo3XhUK7bJiPEk packer  =new  FGsffo3XhUK7bJiPEk();
                byte[] result =packer.Yqclk8wN8X(stream  ,true);

                return result;
            }
            /// <summary>
            /// Создает массив байт XML документа
            /// </summary>
            /// <param name="document"> <c>XML</c> документ с данными фоновой команды </param>
            /// <returns>Массив байт</returns>

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public static byte[] xpk2UDvJZt(qwo4LJ4ehLjsFPvojyG document)
            {
                System.IO.MemoryStream stream       =new System.IO.MemoryStream();
                System.IO.StreamWriter writer       =new System.IO.StreamWriter(stream);

                document.AfwDR9JeQY(writer);
                FGsffo3XhUK7bJiPEk packer  =new  FGsffo3XhUK7bJiPEk();
                byte[] result =packer.Yqclk8wN8X(stream  ,true);

                return result;
            }

            /// <summary>
            /// Записывает в файл указанный в параметре содержимое фоновой команды
            /// </summary>
            /// <param name="Path">Путь и имя файла для записыи</param>

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void VAe2J8eGFA(string Path)
            {
                byte[] data        =this.NIC2TdHCUc();
                // Files written here get an outer section holding the key, while fxE21JUn1o writes
                // the packed data without it. The two methods produce different layouts.
                data = ew72WE3O15(data);

                // FileMode.Create truncates an existing file at this path.
                System.IO.FileStream file    =new System.IO.FileStream(Path,System.IO.FileMode.Create,System.IO.FileAccess.ReadWrite);
                file.Write(data,0,data.Length);
                file.Close();
            }
            /// <summary>
            /// Создает массив байт на основе фоновой команды в первоначальном виде и с дополнительным разделом, в котором спрятан ключ к главной.
            /// </summary>
            /// <param name="data">Массив байт с данными фоновой команды в первоначалбном виде</param>
            /// <returns>Массив байт с данными фоновой команды дополненными разделом с ключом к главной фоновой команде</returns>

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public byte[] ew72WE3O15(byte[] data)
            {
                qwo4LJ4ehLjsFPvojyG document      =new qwo4LJ4ehLjsFPvojyG();
                // The packed command is placed inside a separate wrapper section, next to the key
                // of the main command.
                ogND5n4dUeuB4yHKqPC section            =new ogND5n4dUeuB4yHKqPC(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(27996));

                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(28044),System.Convert.ToBase64String(data),"");
                // ToBase64String throws on a null array, so L8XCp4RtbF must be set before the file
                // is written.
                section.SwrfOWrVFn(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(28074),System.Convert.ToBase64String(L8XCp4RtbF),"");
                document.r3mIoE6JKV().DTwfVOifSC(section);

                System.IO.MemoryStream stream       =new System.IO.MemoryStream();
                System.IO.StreamWriter writer       =new System.IO.StreamWriter(stream);
                document.AfwDR9JeQY(writer);
                FGsffo3XhUK7bJiPEk packer  =new FGsffo3XhUK7bJiPEk();
                // This is the only packing call with false as the second argument. The inner data
                // passed in was packed with true by NIC2TdHCUc.
                byte[] result =packer.Yqclk8wN8X(stream,false);

                return result;
            }

            /// <summary>
            /// Записывает в файл указанный в параметре содержимое фоновой команды
            /// </summary>
            /// <param name="Path">Путь и имя файла для записи</param>

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void fxE21JUn1o(string Path)
            {
                byte[] data     =this.VRa2EYRhhF();

                System.IO.FileStream file   =new System.IO.FileStream(Path,System.IO.FileMode.Create,System.IO.FileAccess.ReadWrite);
                file.Write(data,0,data.Length);
                file.Close();
            }
            /// <summary>
            /// Функция приводит <c>путь к файлу</c> в зависимости от ситуации в полный или в относительный, подбирая оптимальный вариант для команды
            /// </summary>
            /// <param name="SiFile">Полный путь к файлу проекта</param>
            /// <param name="FulFile">Путь к файлу без уточнений (проект может содержать как относительные пути так и полные)</param>
            /// <returns>Путь к файлу приведенный к относительному, если файл лежит в каталоге проекта; иначе путь без изменений</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public string pSU2pNNGVw(string SiFile, string FulFile)
            {
                // Any failure while comparing paths leaves FulFile unchanged.
                try
                {
                    // Both directories are uppercased and given the same suffix before the
                    // containment test. Two substrings are removed from FulFile only for this
                    // test. A null FulFile or a root path without a directory throws and lands in
                    // the catch.
                    if ((System.IO.Path.GetDirectoryName(FulFile.Replace(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(28112), "").Replace(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(28118), "")).ToUpper() + YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(326)).IndexOf((System.IO.Path.GetDirectoryName(SiFile) + YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(326)).ToUpper()) >= 0)
                    {
                        char[] separators = new char[1];
                        separators[0] = '\\';
                        // This cuts the raw FulFile by the length of the project directory and
                        // trims backslashes at both ends. For example, with SiFile "C:\P\a.x" and
                        // FulFile "C:\P\sub\f.txt", the directory "C:\P" has length 4, leaving
                        // "\sub\f.txt", which becomes "sub\f.txt".
                        return FulFile.Substring(System.IO.Path.GetDirectoryName(SiFile).Length).Trim(separators);
                    }
                    else
                        return FulFile;
                }
                catch
                {
                    return FulFile;
                }
            }
            /// <summary>
            /// Функция приводит относительный путь к файлу к полному, дополняя его каталогом проекта
            /// </summary>
            /// <param name="SiFile">Путь к файлу проекта</param>
            /// <param name="FulFile">Путь к файлу</param>
            /// <returns>Полный путь к файлу; полный путь и значение, начинающееся с '&lt;', возвращаются без изменений</returns>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public string Gtn231n75U(string SiFile, string FulFile)
            {
                try
                {
                    // Values starting with '<' are not paths and are passed through as they are.
                    if (FulFile != null && FulFile.Length > 0 && FulFile[0] == '<')
                    {
                        return FulFile;
                    }
                    if (System.IO.Path.IsPathRooted(FulFile.Replace(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(28112), "").Replace(YnarD30dZSTfWWsh7g.xy362hPKWvhg43P8jI.uARYOXB8br(28118), "")) == false)
                        return System.IO.Path.GetDirectoryName(SiFile) + '\\' + FulFile;
                    else
                        return FulFile;
                }
                catch
                {
                    return FulFile;
                }
            }
            /// <summary>
            /// Сохранение фоновой команды в файл
            /// </summary>
            /// <param name="Path">Путь и имя файла для сохранения</param>
            /// <param name="Xml">Выбор способа записи фоновой команды</param>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void d4F2gywhPc(string Path,bool Xml)
            {
                string sip =Go1S7bPNeT;
                string tom =WVU2zg2nFT;
                string ses =s0WSXROGcy;
                string cus =rmiS4RtFg6;
                string sip1=CXnSbuQPy9;
                // The trim happens before the original is saved in pat. The trimmed value is what
                // the finally block restores, so this trim stays after the call, unlike the other
                // path fields.
                KDeSEtP5wL =KDeSEtP5wL.Trim();
                string pat =KDeSEtP5wL;
                // Paths are made relative to the save file only while it is written. The finally
                // block restores all six fields even if the write throws. Empty fields are skipped
                // so they stay empty.
                if (Go1S7bPNeT.Length > 0)
                {
                    Go1S7bPNeT = this.pSU2pNNGVw(Path,Go1S7bPNeT);
                }
                if (WVU2zg2nFT.Length > 0)
                {
                    WVU2zg2nFT = this.pSU2pNNGVw(Path,WVU2zg2nFT);
                }
                if (s0WSXROGcy.Length > 0)
                {
                    s0WSXROGcy = this.pSU2pNNGVw(Path, s0WSXROGcy);
                }
                if (rmiS4RtFg6.Length > 0)
                {
                    rmiS4RtFg6 = this.pSU2pNNGVw(Path,rmiS4RtFg6);
                }
                if (KDeSEtP5wL.Length > 0)
                {
                    KDeSEtP5wL = this.pSU2pNNGVw(Path,KDeSEtP5wL);
                }
                if (CXnSbuQPy9.Length > 0)
                {
                    CXnSbuQPy9 = this.pSU2pNNGVw(Path,CXnSbuQPy9);
                }

                try
                {
                    // When Xml is false, the document writes itself to Path through fgJDxjbZ7X.
                    // When it is true, the packed bytes from VRa2EYRhhF are written.
                    if (!Xml)
                    {
                        this.ksQ2bAF7eE(false, false).fgJDxjbZ7X(Path);
                    }
                    else
                    {
                        byte[] data        =this.VRa2EYRhhF();

                        System.IO.FileStream file    =new System.IO.FileStream(Path,System.IO.FileMode.Create,System.IO.FileAccess.ReadWrite);
                        file.Write(data,0,data.Length);
                        file.Close();
                    }
                }
                finally
                {
                    Go1S7bPNeT =sip;
                    WVU2zg2nFT = tom;
                    CXnSbuQPy9=sip1;
                    KDeSEtP5wL = pat;
                    s0WSXROGcy = ses;
                    rmiS4RtFg6 =cus;
                }
            }
        }
    }
}
