namespace taldeLin
{
    // The kinds of items a project holds; the int value is stored in the project file.
    public enum ElementTypes
    {
        None,
        Project,
        Folder,
        Page,
        Button,
        Picture,
        TextBlock,
        Video,
        Web,
        Flash,
        Gif,
        MessageBoard,
        PictureGalleryModule,
        VideoGalleryModule,
        WebModule,
        MessageBoardModule
    }

    // How a page or an element paints its background; stored as int.
    public enum ElementBackModes
    {
        SingleColor,
        GradientColor,
        Picture
    }

    // A button either links to a page or drives a module; stored as int.
    public enum ButtonTypes
    {
        Link,
        Module
    }

    // The kind of a node in the folder and page tree.
    public enum FolderPageTypes
    {
        None,
        Project,
        Folder,
        Page
    }

    // The encryption a message board's mail connection uses; stored as int.
    public enum SmtpEncryptedConnectionTypes
    {
        Auto,
        SSL,
        TLS
    }
}
